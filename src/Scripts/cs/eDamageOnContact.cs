/*
 * On a player collision during play, it spawns ScoresPrefab and plays HitPlayer through "_Sound".
 * It then pushes WhiluZ along the negated normal of the last contact and deals Damage. Once Health
 * is zero or less it removes its own collider, and if DestroyOnContact is set it destroys itself.
 */
using UnityEngine;

[AddComponentMenu("EnemyScripts/eDamageOnContact")]

public class eDamageOnContact : MonoBehaviour
{
	public int Damage;
	public AudioClip HitPlayer;
	public GameObject ScoresPrefab;
	
	public bool DestroyOnContact;
	
	public float PowerOfKick = 1f;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnCollisionEnter (Collision col)
	{	if(col.collider.tag == "Player" && Camera.mainCamera.GetComponent<MainGameScript> ().GameState == "play")
		{
			// The score prefab spawns one unit further along z than this object.
			Vector3 contactPos = new Vector3(transform.position.x, transform.position.y, transform.position.z+1.0f);
			Instantiate(ScoresPrefab, contactPos, Quaternion.identity);
			
			GameObject.Find("_Sound").GetComponent<AudioSource>().PlayOneShot(HitPlayer);
			
			GameObject GG = GameObject.Find("WhiluZ");
			
			Vector3 relativePos = -col.contacts[col.contacts.Length - 1].normal;
			float speed = GG.GetComponent<GG_rotation>().MaxSpeedVelocity;
			float power = 15f;
			// Each axis is scaled by 15 and clamped to ±MaxSpeedVelocity. Example: a normal of
			// (0,-1,0) gives (0,15,0), cut to 10 if the maximum is 10.
			float x = Mathf.Min(speed, Mathf.Max(-speed, relativePos.x * power)),
					y = Mathf.Min(speed, Mathf.Max(-speed, relativePos.y * power)),
					z = Mathf.Min(speed, Mathf.Max(-speed, relativePos.z * power));
			relativePos = new Vector3 (x,y,z);
			GG.rigidbody.AddForce(relativePos * PowerOfKick, ForceMode.Impulse);
			if(GG.GetComponent<GG_rotation>().Health > 0)
			{GG.GetComponent<GG_rotation> ().Health -= Damage;}
			
			// Dropping the collider lets the player pass through once Health reaches zero or less.
			if(GG.GetComponent<GG_rotation>().Health <= 0)
			{
				Destroy(collider);
			}
			
			if(DestroyOnContact){Destroy(gameObject, 0);}
		}
	}
	
		
}
