using UnityEngine;
public class GG_all : MonoBehaviour {
	
	GameObject GO;
	// Use this for initialization
	void Start ()
	{
		GO = GameObject.Find ("WhiluZ");
	}
	
	// Update is called once per frame
	void Update ()
	{
		
			float xx = GO.GetComponent<GG_rotation>().velocityX;
			
			// The 0.02 dead band stops turning at near-zero velocityX. Otherwise it turns 0.5
			// degrees per frame.
			if (xx > 0.02)
			{
				transform.Rotate( Vector3.up, 0.5f);
			}
			if (xx < -0.02)
			{
				transform.Rotate( Vector3.up, -0.5f);
			} 
	}
}
