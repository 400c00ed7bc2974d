/*
 * Moves a spike wall back and forth along local forward within ±Amplitude of its starting local z.
 * It thrusts out twelve times faster than it pulls back.
 */
using UnityEngine;
public class Z_move_SpikesWall : MonoBehaviour
{
	float MaxZ; float MinZ;  
	public float Amplitude = 0.1f;
	public  float    Speed     = 1f;
	 float    delta     = 1f;
	private bool var_Audio = false;
	void Start ()
	{
		MaxZ = transform.localPosition.z + Amplitude;
		MinZ = transform.localPosition.z - Amplitude; 
		
		// The volume is synced only if the audio source is enabled at start.
		if (GetComponent<AudioSource>() && GetComponent<AudioSource>().enabled){var_Audio = true;}
	}
 
	void Update ()
	{
		if(Camera.mainCamera.GetComponent<MainGameScript> ().GameState == "play")
			{
				// Example: Speed 1 means 12 units/s on the way out and 1 unit/s on the way back.
				if(delta == 1){transform.Translate(Vector3.forward * Time.deltaTime * Speed * delta*12);}
				if(delta == -1){transform.Translate(Vector3.forward * Time.deltaTime * Speed * delta);}
			}
		// The bounds checks run even outside play.
		if (transform.localPosition.z > MaxZ) {delta = -1;} 
		if (transform.localPosition.z < MinZ) {delta = 1;}
	}
	
	void LateUpdate ()
	{
		if (var_Audio)
		{
			GetComponent<AudioSource> ().volume = Global.SoundVolume;
		}
	}
}
