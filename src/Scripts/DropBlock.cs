/*
 * Makes a block fall straight down once and stops it when it lands on a map piece. The fall starts
 * in Start when FallOnAwake is set, or when TargetObj touches the block and FallByTouch is set.
 * DoIt holds the phase: 0 waiting, 1 falling, 2 landed. The touch and landing checks test DoIt, so
 * each happens only once. While falling, Update pins x, z and rotation to the values captured at
 * the start, so only height changes.
 */
using UnityEngine;

public class DropBlock : MonoBehaviour {
	public bool FallOnAwake;
	public bool FallByTouch;
	public GameObject TargetObj;
	public bool DestroyByTouch;
	public bool DestroyByFall;
	public GameObject DestroyEffect;
	public GameObject DropEffect;
	public AudioClip DestroySound;
	bool Fall;
	float X,Z;
	Quaternion Rotating;
	int DoIt;
	
	// Use this for initialization
	void Start () {
		if(FallOnAwake)
		{
			if(!gameObject.GetComponent<Rigidbody>())
			{
				gameObject.AddComponent<Rigidbody>();
			}
			// Gravity drives the fall. The constraint freezes rotation, and Update undoes any
			// sideways drift each frame.
			gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
			gameObject.rigidbody.useGravity=true;
			Fall=true;
			X = gameObject.transform.localPosition.x;
			Z = gameObject.transform.localPosition.z;
			Rotating = gameObject.transform.localRotation;
			DoIt=1;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Fall && DoIt==1)
		{
			gameObject.transform.localPosition = new Vector3(X,transform.localPosition.y,Z);    
			gameObject.transform.localRotation = Rotating;
           
		}
	}
	void OnCollisionEnter (Collision col)
	{

        if (col.transform.gameObject == TargetObj && FallByTouch && DoIt==0)
        {
            if (!gameObject.GetComponent<Rigidbody>())
            {
                gameObject.AddComponent<Rigidbody>();
            }
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
            gameObject.rigidbody.useGravity = true;
            Fall = true;
            X = transform.localPosition.x;
            Z = transform.localPosition.z;
            Rotating = transform.localRotation;
            DoIt = 1;

            if (DestroyByTouch)
            {
                Instantiate(DestroyEffect, transform.position, Quaternion.identity);
                GameObject.Find("_Sound").audio.PlayOneShot(DestroySound);
                Destroy(gameObject, 0);
            }
        }
		if(col.transform.parent && (col.transform.parent.name=="_Map" || col.transform.parent.name=="_Map_no_magnet"))
		{
			// Landing counts only when the map piece sits more than 0.5 below this block. With the
			// block at y 5, a piece at 4.4 lands it, while a piece at 4.6 is ignored as side
			// contact.
			if(col.transform.position.y < this.transform.position.y-0.5f && DoIt==1)
			{
				DoIt = 2;
				Fall = false;
				if(DestroyByFall)
				{
					Instantiate(DestroyEffect,transform.position,Quaternion.identity);
					GameObject.Find("_Sound").audio.PlayOneShot(DestroySound);
					Destroy(gameObject, 0);
				}else
				{
					// Otherwise the rigidbody is removed so the block stays where it landed.
					Instantiate(DropEffect,transform.position,Quaternion.identity);
					if(GetComponent<Rigidbody>())
					{
						Destroy(rigidbody);
					}
				}
			}
		}
	}
}
