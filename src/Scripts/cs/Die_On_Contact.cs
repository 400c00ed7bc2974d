/*
 * A player entering this trigger during play ends the run. It clears the magnet fields on WhiluZ's
 * GG_rotation, stops all its motion, adds an upward impulse of 10 and sets GameState to
 * "gameover1".
 */
using UnityEngine;

public class Die_On_Contact : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter (Collider col)
	{
		// The GameState check makes this fire once, because the first hit moves the game out of
		// "play".
		if (col.collider.tag == "Player" && Camera.mainCamera.GetComponent<MainGameScript> ().GameState == "play") {
			GameObject GG = GameObject.Find ("WhiluZ");
			GG.GetComponent<GG_rotation> ().magneto = false;
			GG.GetComponent<GG_rotation> ().GOpointGO = "";
			GG.GetComponent<GG_rotation> ().GOpoint = new Vector3 (0, -900.81f, 0);
			GG.rigidbody.velocity = new Vector3(0,0,0);
			GG.rigidbody.angularVelocity = new Vector3 (0, 0, 0);
			Vector3 a = new Vector3 (0, 10f, 0);
			GG.rigidbody.AddForce (a, ForceMode.Impulse);
			Camera.mainCamera.GetComponent<MainGameScript> ().GameState = "gameover1";
		}
	}
}
