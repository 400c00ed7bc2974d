/*
 * Each frame, turns the object so its forward axis points at its parent's position, using
 * Vector3.back as the up hint.
 */
using UnityEngine;

public class Map_brix_angle : MonoBehaviour {
public GameObject GO;

void Start () {
    var direction = transform.parent.position - transform.position;
    Quaternion rot = Quaternion.LookRotation(direction, Vector3.back);
    transform.rotation = rot;
}	
void Update () {
    var direction = transform.parent.position - transform.position;
    Quaternion rot = Quaternion.LookRotation(direction, Vector3.back);
    transform.rotation = rot;
}
}
