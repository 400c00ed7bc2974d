/*
 * Moves this object down at FallSpeed units per second and keeps any AudioSource at
 * Global.SoundVolume. On contact it replaces itself with EffectPrefabBuh.
 */
using UnityEngine;

public class Kaplya_Lava_buh : MonoBehaviour {

	public GameObject EffectPrefabBuh;
	public float FallSpeed=3;
	
	bool var_Audio =false;
	// Use this for initialization
	void Start () {
		if(GetComponent<AudioSource>())
		{
			var_Audio=true;
		}
	}
	
	void LateUpdate()
	{
		if(var_Audio)
		{
			GetComponent<AudioSource>().volume=Global.SoundVolume;
		}
	}	
	// Update is called once per frame
	void Update () 
	{
		transform.Translate(Vector3.down*FallSpeed*Time.deltaTime);
	}
	void OnCollisionEnter (Collision col)
	{
		// Contact with an object named 111 is ignored.
		if(col.transform.name!= "111")
		{
			Instantiate(EffectPrefabBuh,transform.position,Quaternion.identity);
			Destroy(gameObject, 0);
		}
	}
}
