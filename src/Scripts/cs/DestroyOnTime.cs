using UnityEngine;
// A stone of Kamnepad: removed some time after it started falling (RigidBodyHave set by Kamnepad)
public class DestroyOnTime : MonoBehaviour
{
	public bool RigidBodyHave = false;
	public float TimeToDestroy = 3f;
	private float timer = 0f;
 
	void Update()
	{
		if(RigidBodyHave)
		{
			timer += Time.deltaTime;
			if(timer >= TimeToDestroy){Destroy(gameObject);}
		}
	}
}
