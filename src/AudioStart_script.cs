/*
 * Keeps the attached AudioSource volume equal to Global.SoundVolume, setting it in Awake and Start
 * and again every LateUpdate once Start has found a source.
 */
using UnityEngine;

public class AudioStart_script : MonoBehaviour {
	
	bool var_Audio=false;
	
	void Awake () 
	{
		if(GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().volume=Global.SoundVolume;
		}
	}
	
	void Start () 
	{
		if(GetComponent<AudioSource>())
		{
			var_Audio=true;
			GetComponent<AudioSource>().volume=Global.SoundVolume;
		}
	}
	
	void LateUpdate () 
	{
		if(var_Audio==true)
		{
			GetComponent<AudioSource>().volume=Global.SoundVolume;
		}
	}
	
	void Update () 
	{
		
	}
}
