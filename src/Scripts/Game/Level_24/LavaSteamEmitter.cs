/*
 * Cycles a steam vent between TimeWork seconds of activity and TimePause seconds of rest. While
 * active it emits particles, plays its optional sound, enables optional contact damage, and pushes
 * Player-tagged bodies in its trigger toward Destination; FixedUpdate flips the phase and
 * OnTriggerStay pushes only while Work is true.
 */
using UnityEngine;

public class LavaSteamEmitter : MonoBehaviour {

	/// <summary>
	/// Set once in Start, so later calls skip components the object lacks.
	/// </summary>
	bool var_Audio = false;
	bool var_EDamage2 = false;
	public enum Mode { Up, Down, Left, Right, Up_Left, Up_Right, Down_Left, Down_Right };
	public Mode Destination;
	public float Power = 1f;
	public float TimeWork = 1f;
	public float TimePause = 1f;
	/// <summary>
	/// Set equal to Power in Start and used for both axes of the diagonal modes.
	/// </summary>
	private float PowerDiv;
	private float Timer = 0f;
	private bool Work = true;

	void Start () {
		Work = true;
		Timer = 0f;
		if(GetComponent<AudioSource>()){
			var_Audio = true;
		}
		if(GetComponent<eDamageOnContact2Trigger>()){
			var_EDamage2 = true;
		}
		GetComponent<ParticleEmitter>().emit = true;
		if(var_Audio){
			GetComponent<AudioSource>().Play();
		}
		PowerDiv = Power;
	}
	
	void FixedUpdate () {
		Timer += Time.deltaTime;
		// Each phase switch resets Timer, so with TimeWork 1 and TimePause 1 the vent alternates
		// one second on and one second off.
		if(Timer >= TimeWork && Work == true){
		    GetComponent<ParticleEmitter>().emit = false;
			if(var_EDamage2){
				GetComponent<eDamageOnContact2Trigger>().IsWork = false;
			}
			Work = false;
			Timer = 0f;
		}		
		// Restarts the sound from the beginning each time the active phase resumes.
		if(Timer >= TimePause && Work == false){
			GetComponent<ParticleEmitter>().emit = true;
			if(var_Audio){
				GetComponent<AudioSource>().Play();
			}
			if(var_EDamage2){
				GetComponent<eDamageOnContact2Trigger>().IsWork = true;
			}
			Work = true;
			Timer = 0f;
		}		
	}
	void LateUpdate () {
		if(var_Audio){
			GetComponent<AudioSource>().volume = Global.SoundVolume;
		}
	}
	void OnTriggerStay(Collider col) {
		// Runs on every physics step while the player overlaps the trigger, so the VelocityChange
		// push adds up for as long as they stay inside.
		if(col.collider.tag == "Player" && Work == true){
		   switch(Destination){
			case Mode.Up: 
			    col.rigidbody.AddForce (Vector3.up*Power, ForceMode.VelocityChange);  
				// Adds a 0.05 sideways nudge whose sign follows velocityX of GG_rotation on the
				// object named WhiluZ; Down uses the opposite sign.
				float velocityX1 = GameObject.Find ("WhiluZ").GetComponent<GG_rotation>().velocityX;
				if (velocityX1 > 0) {
					col.rigidbody.AddForce (Vector3.right*(0.05f), ForceMode.VelocityChange);
				}
				if (velocityX1 < 0) {
					col.rigidbody.AddForce (Vector3.right*(-0.05f), ForceMode.VelocityChange);
				}
			break;
			case Mode.Down: 
				col.rigidbody.AddForce (Vector3.down*Power, ForceMode.VelocityChange);
				float velocityX2 = GameObject.Find ("WhiluZ").GetComponent<GG_rotation>().velocityX;
				if (velocityX2 > 0) {
					col.rigidbody.AddForce (Vector3.right*(-0.05f), ForceMode.VelocityChange);
				}
				if (velocityX2 < 0) {
					col.rigidbody.AddForce (Vector3.right*(0.05f), ForceMode.VelocityChange);
				}
			break;
			case Mode.Left: 
			    col.rigidbody.AddForce (Vector3.right*Power, ForceMode.VelocityChange);  
			break;
			case Mode.Right: 
				col.rigidbody.AddForce (Vector3.left*Power, ForceMode.VelocityChange);
			break;
			case Mode.Up_Left: 
				col.rigidbody.AddForce (Vector3.up*PowerDiv, ForceMode.VelocityChange);
				col.rigidbody.AddForce (Vector3.right*PowerDiv, ForceMode.VelocityChange);
			break;
			case Mode.Up_Right: 
				col.rigidbody.AddForce (Vector3.up*PowerDiv, ForceMode.VelocityChange);
				col.rigidbody.AddForce (Vector3.left*PowerDiv, ForceMode.VelocityChange);
			break;
			case Mode.Down_Left: 
				col.rigidbody.AddForce (Vector3.down*PowerDiv, ForceMode.VelocityChange);
				col.rigidbody.AddForce (Vector3.right*PowerDiv, ForceMode.VelocityChange);
			break;
			case Mode.Down_Right: 
				col.rigidbody.AddForce (Vector3.down*PowerDiv, ForceMode.VelocityChange);
				col.rigidbody.AddForce (Vector3.left*PowerDiv, ForceMode.VelocityChange);
			break;
			}
	    }
	}
}
