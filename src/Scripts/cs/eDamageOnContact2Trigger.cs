/*
 * While the player stays inside this trigger during play, it deals damage at most once every
 * TimePeriodDamage seconds. Each hit spawns ScoresPrefab at the player, plays HitPlayer, pushes
 * WhiluZ away from this object and lowers Health. Once Health is zero or less, it removes its
 * collider.
 */
using UnityEngine;

[AddComponentMenu("EnemyScripts/eDamageOnContact2Trigger")]

public class eDamageOnContact2Trigger : MonoBehaviour
{
	public int Damage;
	public AudioClip HitPlayer;
	public GameObject ScoresPrefab;
	/// <summary>
	/// Must be true for any damage to happen.
	/// </summary>
	[HideInInspector]public bool IsWork = true;
	public float TimePeriodDamage 	= 0;
	public float PowerOfKick = 1f;
	/// <summary>
	/// Starting at 1 allows an immediate first hit whenever TimePeriodDamage is at most 1.
	/// </summary>
	private float timer = 1f;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	void LateUpdate()
	{
		// Seconds since the last hit, advanced each frame.
		timer += Time.deltaTime;
	}
		
	
	
	void OnTriggerStay(Collider col)
	{	if(IsWork &&col.collider.tag == "Player" 
				&& Camera.mainCamera.GetComponent<MainGameScript>().GameState == "play" 
				&& timer >= TimePeriodDamage)
		{
			Instantiate(ScoresPrefab, col.transform.position, Quaternion.identity);
			
			GameObject.Find("_Sound").GetComponent<AudioSource>().PlayOneShot(HitPlayer);
			
			GameObject GG = GameObject.Find("WhiluZ");
			
			// The push points from this object's center toward the player, so it gets stronger
			// further from the center until the clamp kicks in.
			Vector3 relativePos = col.transform.position - transform.position;
			float speed = GG.GetComponent<GG_rotation>().MaxSpeedVelocity;
			float power = 15f;
			float x = Mathf.Min(speed, Mathf.Max(-speed, relativePos.x * power)),
					y = Mathf.Min(speed, Mathf.Max(-speed, relativePos.y * power)),
					z = Mathf.Min(speed, Mathf.Max(-speed, relativePos.z * power));
						  
			relativePos = new Vector3 (x,y,z);
			GG.rigidbody.AddForce(relativePos * PowerOfKick, ForceMode.Impulse);
			
			if(GG.GetComponent<GG_rotation>().Health > 0)
			{GG.GetComponent<GG_rotation> ().Health -= Damage;}
			
			if(GG.GetComponent<GG_rotation>().Health <= 0)
			{
				Destroy(collider);
			}
			// Resetting limits damage to one hit per period. Example: with 0.5, one hit per half
			// second; with 0, one hit per physics step.
			timer = 0f;
		}
	}
}
