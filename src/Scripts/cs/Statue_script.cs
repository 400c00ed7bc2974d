/*
 * Patrols along its local forward axis while turning, and jumps with an upward impulse every
 * TimeToJump seconds. At each end of the patrol it turns the "Statue" child, and the "FireBreath"
 * child if FirePower is set, by 180 degrees. When it lands on map geometry after a jump, it spawns
 * EffectPrefab at the contact point.
 */
using UnityEngine;

[AddComponentMenu("EnemyScripts/StatueScript")]
public class Statue_script : MonoBehaviour
{
	public float Amplitude = 1f;
	public float PowerOfJump = 15f;
	public float Speed = 1f;
	
	/// <summary>
	/// Time since the last jump. It builds up even outside play.
	/// </summary>
	private float stepApm = 0;
	/// <summary>
	/// Remaining travel budgets per direction, refilled to Amplitude when the patrol reverses.
	/// </summary>
	private float MaxX;
	private float MinX;
	private float delta = 1f;
	private float step;
	private bool var_Audio = false;
	public  float    deltaDown = 1f;
	
	public GameObject EffectPrefab;
	/// <summary>
	/// Set on each jump so the landing effect spawns once per jump.
	/// </summary>
	private bool Fly = false;
	public bool FirePower = true;
	
	public float TimeToJump 	= 1.5f;
	
	// Use this for initialization
	void Start ()
	{
		if (GetComponent<AudioSource>()){var_Audio = true;}
		if (GetComponent<AudioSource>()){
		(gameObject.GetComponent("AudioSource") as AudioSource).enabled = true;}
		
		MaxX = Amplitude;
		MinX = Amplitude;
		step = Speed/0.57f;
	}
	
	void LateUpdate ()
	{
		if (var_Audio)
		{
			GetComponent<AudioSource> ().volume = Global.SoundVolume;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		stepApm += Time.deltaTime;
		
		if(Camera.mainCamera.GetComponent<MainGameScript> ().GameState == "play")
		{
			
			// Exact comparisons: the budgets are spent only while delta is exactly 1 or -1.
			if(delta == 1f){MaxX -= Speed * Time.deltaTime / 1;}
			if(delta == -1f){MinX -= Speed * Time.deltaTime / 1;}
			
			transform.Translate(Vector3.forward * Time.deltaTime * Speed * delta,Space.Self);
			transform.Rotate(    Vector3.up    * delta * step * Time.deltaTime 	  ,Space.Self);
		}
	}
	void FixedUpdate()
	{
		// Example: with TimeToJump 1.5, a jump of impulse PowerOfJump starts about every 1.5 s.
		if (stepApm >= TimeToJump) 
			{
				rigidbody.AddForce(Vector3.up * PowerOfJump,ForceMode.Impulse);
				Fly = true;
				stepApm = 0;
			}
		if (MaxX <= 0f)
		{
			delta = -1f * deltaDown;
			MaxX = Amplitude; 
			MinX = Amplitude;
			
			// Requires a child named "Statue". The 180-degree turn makes the model face the new
			// travel direction.
			transform.FindChild("Statue").Rotate( Vector3.up, 180f ,Space.World);
			if(FirePower)
			{
				transform.FindChild("FireBreath").Rotate( Vector3.up, 180f ,Space.World);
			}
			
		}
		
		if (MinX <= 0f) 
		{
			delta = 1f * deltaDown;
			MaxX = Amplitude; 
			MinX = Amplitude;
				
			transform.FindChild("Statue").Rotate( Vector3.up, 180f ,Space.World);
			if(FirePower)
			{
				transform.FindChild("FireBreath").Rotate( Vector3.up, 180f ,Space.World);
			}
		}
	}
	
	void OnCollisionEnter (Collision col)
	{	
		if(Fly)
		{
			// Landing counts only on objects tagged "_Map" or "_Map_no_magnet", or whose parent
			// has one of those names.
			if((col.transform.parent && col.transform.parent.name == "_Map") || col.transform.tag == "_Map" || (col.transform.parent && col.transform.parent.name == "_Map_no_magnet") || col.transform.tag == "_Map_no_magnet")
			{
				Instantiate(EffectPrefab,col.contacts[0].point, Quaternion.identity);
				Fly = false;
			}
		}
	}
}
