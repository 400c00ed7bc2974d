/*
 * Slides the object along its local right axis and reverses once its world height leaves a band of
 * ±Amplitude around its starting height. It also sets the sign of the "Default Take" animation
 * speed to match the direction. All of this runs only while WhiluZ is within 45 units.
 */
using UnityEngine;
public class Xmovement : MonoBehaviour
{
 
	float MaxY;
	float MinY;
	public  float Amplitude = 1f;
	public  float Speed     = 1f;
	public  float AnimSpeed = 1f;
	private float delta     = 1f;
	private bool var_Audio = false;
	
	private float timer, dist;
	private int distance_search = 45;
	
	private GameObject GO;
	void Start ()
	{
		// Example: starting at y 3 with Amplitude 1, the band is 2 to 4.
		MaxY = transform.position.y + Amplitude;
		MinY = transform.position.y - Amplitude;
		
		timer = 0f;
		GO = GameObject.Find ("WhiluZ");
		dist = Vector3.Distance (transform.position,GO.transform.position);
		
		if (GetComponent<AudioSource>()){(gameObject.GetComponent("AudioSource") as AudioSource).enabled = true;}
		if (GetComponent<AudioSource>()){var_Audio = true;}
	}
 
	void Update ()
	{
		timer += Time.deltaTime;
		if(timer >= 0.1f)
		{
			dist = Vector3.Distance (transform.position,GO.transform.position);
			timer = 0f;
		}
		
		if(dist <= distance_search)
		{
			if(Camera.mainCamera.GetComponent<MainGameScript> ().GameState == "play")
			{
				// Motion stops outside play, but the bounds checks below still run.
				transform.Translate(Vector3.right * Time.deltaTime * Speed * delta); 
			}
			// The bounds use world y, so local right must have a vertical component or the
			// direction never flips.
			if (transform.position.y > MaxY) 
			{
				delta = -1;
				// The animation needs a "Default Take" clip unless AnimSpeed is 0.
				if(AnimSpeed != 0) animation["Default Take"].speed = -AnimSpeed ;
			}
			if (transform.position.y < MinY) 
			{
				delta = 1;
				if(AnimSpeed != 0) animation["Default Take"].speed =  AnimSpeed ;
			}
		}
	}
	void LateUpdate ()
	{
		if (var_Audio)
		{
			gameObject.GetComponent<AudioSource> ().volume = Global.SoundVolume;
		}
	}
	
}
