/*
 * Same patrol as Krabplin_script, but it travels along local forward and turns faster. While
 * WhiluZ is within 45 units and the game is in play, Update spends a travel budget. FixedUpdate
 * reverses direction, animation and budget once the budget is gone, and LateUpdate copies the
 * global sound volume.
 */
using UnityEngine;
[AddComponentMenu("EnemyScripts/Z_KrabplinScript")]
public class Z_Krabplin_script : MonoBehaviour
{
	public float Amplitude = 1f;
	public float Speed = 1f;
	public float AnimSpeed = 1f;
	
	/// <summary>
	/// These hold the remaining travel per direction, not positions. Both are refilled to Amplitude
	/// on every reversal.
	/// </summary>
	private float MaxX;
	private float MinX;
	private float step;
	/// <summary>
	/// Current direction sign. Its size scales travel speed, and it starts at 1 no matter what
	/// deltaDown is.
	/// </summary>
	[HideInInspector]public  float    delta = 1f;
	public float    deltaDown = 1f;
	private bool var_Audio = false;
	private bool var_Animation = false;
	
	private float timer = 0f;
	private float dist;
	
	private int distance_search = 45;
	
	private GameObject GO;
	// Use this for initialization
	void Start ()
	{
		if (GetComponent<Animation>())
		{var_Animation = true;}
		
		if (GetComponent<AudioSource>()){var_Audio = true;}
		
		if (GetComponent<AudioSource>()){(gameObject.GetComponent("AudioSource") as AudioSource).enabled = true;}
		
		MaxX = Amplitude;
		MinX = Amplitude;
		// Turn rate in degrees per second. Example: Speed 1 gives 2.
		step = Speed/0.5f;
		
		GO = GameObject.Find ("WhiluZ");
		dist = Vector3.Distance (transform.position,GO.transform.position);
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
		timer += Time.deltaTime;
		// The distance is refreshed every 0.1 s. Beyond 45 units the animation is disabled and the
		// enemy stands still.
		if(timer >= 0.1f)
		{
			dist = Vector3.Distance (transform.position,GO.transform.position);
			timer = 0f;
		}
		
		if(dist > distance_search && var_Animation)
		{
			gameObject.GetComponent<Animation>().enabled = false;
		}
		
		if(dist <= distance_search)
		{
			if(var_Animation){gameObject.GetComponent<Animation>().enabled = true;}
			
			if(Camera.mainCamera.GetComponent<MainGameScript> ().GameState == "play")
			{
				
				// Example: Amplitude 3 with Speed 1 reverses after about 3 seconds of play.
				if(delta > 0f){MaxX -= Speed * Time.deltaTime / 1;}
				if(delta < 0f){MinX -= Speed * Time.deltaTime / 1;} 
				
				transform.Translate(Vector3.forward * Time.deltaTime * Speed * delta,Space.Self);
				transform.Rotate(       Vector3.up    * delta * step * Time.deltaTime 	   ,Space.Self);
                
			}
		}
	}
	void FixedUpdate()
	{
			if (MaxX <= 0f) {delta = -1f * deltaDown;
						// Running the animation backwards keeps the gait matching the reversed
						// travel.
						if(AnimSpeed != 0) animation["Default Take"].speed = -AnimSpeed ;
						MaxX = Amplitude; MinX = Amplitude;}
			if (MinX <= 0f) {delta = 1f * deltaDown;
						if(AnimSpeed != 0) animation["Default Take"].speed = AnimSpeed ;
						MaxX = Amplitude; MinX = Amplitude;}
	}
}
