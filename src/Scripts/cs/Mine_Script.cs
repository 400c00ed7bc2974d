/*
 * A player collision makes the mine push WhiluZ away from it. It also spawns an effect, plays
 * Sound through "_Sound", deals Damage and destroys itself. None of this checks the game state.
 */
using UnityEngine;

[AddComponentMenu("EnemyScripts/Mine_Script")]
public class Mine_Script : MonoBehaviour
{
	public int Damage;
	public AudioClip Sound;
	public GameObject EffectPrefab;
	public float PowerOfKick    = 1f;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnCollisionEnter (Collision col)
	{	
			if(col.collider.tag == "Player")
			{			
					Vector3 relativePos = col.transform.position - transform.position;
					
					GameObject WhiluZ = GameObject.Find ("WhiluZ");
					float speed = WhiluZ.GetComponent<GG_rotation>().MaxSpeedVelocity;
					float power = 15f;
					// Each axis of the offset is multiplied by 15 and clamped to
					// ±MaxSpeedVelocity. Example: offset x 0.5 gives 7.5, cut to 5 if the maximum
					// is 5.
					float x = Mathf.Min(speed, Mathf.Max(-speed, relativePos.x * power)),
						  y = Mathf.Min(speed, Mathf.Max(-speed, relativePos.y * power)),
						  z = Mathf.Min(speed, Mathf.Max(-speed, relativePos.z * power));
					relativePos = new Vector3 (x,y,z);
					
					WhiluZ.rigidbody.AddForce(relativePos * PowerOfKick, ForceMode.Impulse);
					
					Instantiate(EffectPrefab, transform.position, Quaternion.identity);
					
					GameObject.Find("_Sound").audio.PlayOneShot(Sound);
					
					// Damage is dealt only while Health is above zero, but it can take Health
					// below zero.
					if(WhiluZ.GetComponent<GG_rotation>().Health > 0)
					{WhiluZ.GetComponent<GG_rotation> ().Health -= Damage;}
					
					Destroy(gameObject, 0); 
			}
	}
}
