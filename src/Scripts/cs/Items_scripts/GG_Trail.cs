using UnityEngine;

public class GG_Trail : MonoBehaviour {
	
	public Vector3 Target;
	public float TimeToDie = 0.1f;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Each frame it turns 10 degrees and moves by 1% of Target.
		transform.RotateAroundLocal(new Vector3(0f,0f,1f),10);
		transform.Translate(Target*0.01f);
		
		// Repeated every frame, but the object goes about TimeToDie seconds after its first frame.
		Destroy(gameObject,TimeToDie);
	}
}
