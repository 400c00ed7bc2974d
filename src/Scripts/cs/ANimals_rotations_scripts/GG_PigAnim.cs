/*
 * Keeps this object beside a followed object GO at an offset of DeltaX sideways and DeltaY below,
 * on the left or right side. During play it reads state_mouse from the GG_rotation on "WhiluZ" to
 * choose the side and the matching rotation. Its "Default Take" animation runs faster as GO's
 * velocity rises.
 */
using UnityEngine;

public class GG_PigAnim : MonoBehaviour {

	public GameObject GO;
	public float DeltaX;
	public float DeltaY;
	
	private string state = "right";
	/// <summary>
	/// Last side chosen by input: 1 is left, 2 is right. When state_mouse is 3 this keeps the
	/// current facing.
	/// </summary>
	private int LastState;
	
	// Use this for initializations
	void Start ()
	{
		state = "left";
		
		LastState = 1;
		animation["Default Take"].speed = 0.2f;
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		
		if(Camera.mainCamera.GetComponent<MainGameScript> ().GameState == "play") 
		{
			
			int a = GameObject.Find ("WhiluZ").GetComponent<GG_rotation>().state_mouse;
			if(a == 1)
			{
				transform.localRotation = new Quaternion(0,0,0,transform.rotation.w);
				state = "left";
				LastState = 1;
			}
			if(a == 2)
			{
				transform.localRotation = new Quaternion(0,1.2f,0,transform.rotation.w);
				state = "right";
				LastState = 2;
			}
			
			
			// A value of 3 sets neither side, so the rotation from the last explicit choice is
			// applied again.
			if(a == 3)
			{
				if(LastState == 2)
				{
					transform.localRotation = new Quaternion(0,1.2f,0,transform.rotation.w);
					state = "right";
				}
				if(LastState == 1)
				{
					transform.localRotation = new Quaternion(0,0,0,transform.rotation.w);
					state = "left";
				}
			}
		}
		
		// This runs outside the play state too, so the object keeps following GO while paused or
		// after game over.
		if(state == "right")
		{
			transform.position = new Vector3(GO.transform.position.x + DeltaX, GO.transform.position.y - DeltaY, transform.position.z);
		}
		if(state == "left")
		{
			transform.position = new Vector3(GO.transform.position.x - DeltaX, GO.transform.position.y - DeltaY, transform.position.z);
		}
		// GO must carry its own GG_rotation. Example: velocity 10 gives 0.2 + 0.4 = 0.6; any
		// velocity of 20 or more hits the cap of 1.
		animation["Default Take"].speed = Mathf.Min (0.2f+GO.GetComponent<GG_rotation>().velocity / 25f,1);
	}
}
