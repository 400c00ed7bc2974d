/*
 * On the first touch by the player, it gives every child named "stone" physics so the stones fall.
 */
using UnityEngine;
public class Kamnepad : MonoBehaviour
{
	/// <summary>
	/// Set on the first player touch, so later touches do nothing.
	/// </summary>
	bool check = false;
	void Start()
	{
	}
 
	void Update()
	{
 
	}
 
	void OnTriggerEnter(Collider col)
	{
			if(col.collider.tag == "Player" && !check)
			{
				check = true;
				for (int i=0; i < transform.childCount; i++)
				{
						if(transform.GetChild(i).name == "stone")
						{			
								GameObject stone = transform.GetChild(i).gameObject;
								if(!stone.GetComponent<Rigidbody>())
								{
									stone.AddComponent<Rigidbody>();
								}
		
								// Both friction values are random in 0 to 1, so each stone slides
								// differently.
								stone.collider.material.dynamicFriction = Random.value;
								stone.collider.material.staticFriction = Random.value;
								
								// The mass falls between 1 and 6.
								stone.GetComponent<Rigidbody>().mass = (Random.value * 5f + 1f);
								stone.GetComponent<Rigidbody>().useGravity = true;
								
								// Every child named "stone" must carry a DestroyOnTime component.
								stone.GetComponent<DestroyOnTime>().RigidBodyHave = true;
						}
				}
			}
	}
}
