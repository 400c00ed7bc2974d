/*
 * Spins the object about its local back axis every frame, with direction as the sign. In
 * FixedUpdate the spin either swings between two bounds on the rotation's z component or follows
 * the sign of the parent Krabplin_script's delta.
 */
using UnityEngine;
public class Bur_rotation_Z : MonoBehaviour
{
	public bool SeekKrabplinScript = false;
	public float speed = 0.5f;
	public bool PingPong = true;
	private int direction = 1;
	void Start()
	{
 
	}
 
	void Update()
	{
 
		transform.RotateAroundLocal(Vector3.back * direction,speed * Time.deltaTime);
 
	}
 
    void FixedUpdate() 
{
	if(PingPong)
	{
		if(!SeekKrabplinScript)
		{
			// At the lower bound, z is pinned to -0.999 and the spin reverses. The next line does
			// the same at the upper bound of 0.
			if(transform.localRotation.z <= -0.999f && direction == 1){transform.localRotation = new Quaternion(transform.localRotation.x,transform.localRotation.y, -0.999f,transform.localRotation.w); direction = -1;}
			if(transform.localRotation.z >= 0f && direction == -1){transform.localRotation = new Quaternion(transform.localRotation.x,transform.localRotation.y, 0f,transform.localRotation.w);direction = 1;}
		}
		if(SeekKrabplinScript)
		{
			// A delta of zero leaves direction unchanged. Needs a Krabplin_script on the parent.
			if(transform.parent.GetComponent<Krabplin_script>().delta > 0){direction = 1;}
			if(transform.parent.GetComponent<Krabplin_script>().delta < 0){direction = -1;}		
		}
	}
}
}
