/*
 * Shows WhiluZ's GG_rotation Health on the attached GUITexture, choosing among seven textures;
 * FixedUpdate polls Health and swaps the texture only when it differs from the cached
 * Health_current.
 */
using UnityEngine;

public class HUD_Health_screen : MonoBehaviour {
	
	public Texture Health0;
	public Texture Health1;
	public Texture Health2;
	public Texture Health3;
	public Texture Health4;
	public Texture Health5;
	public Texture Health6;
	// Use this for initialization
	
	private GameObject GO;
	private int Health_current;
	
	void Start () {
		// Starts at Health6 regardless of Health; the display only updates after Health changes.
		guiTexture.texture=Health6;
		GO = GameObject.Find("WhiluZ");
		Health_current = GO.GetComponent<GG_rotation>().Health;
	}
	
	void FixedUpdate() {
		int Health_observed = GO.GetComponent<GG_rotation>().Health;
		if (Health_observed!=Health_current) {
		switch (Health_observed) {
			// Negative health shows Health0 but caches 0, so the check keeps passing and Health0
			// is reassigned each step while health stays negative.
			case -1:		
				guiTexture.texture=Health0;
				Health_current = 0;
				break;
			case -2:
				guiTexture.texture=Health0;
				Health_current = 0;
				break;
			case 0:
				guiTexture.texture=Health0;
				Health_current = Health_observed;
				break;
			case 1:
				guiTexture.texture=Health1;
				Health_current = Health_observed;
				break;
			case 2:
				guiTexture.texture=Health2;
				Health_current = Health_observed;
				break;
			case 3:
				guiTexture.texture=Health3;
				Health_current = Health_observed;
				break;
			case 4:
				guiTexture.texture=Health4;
				Health_current = Health_observed;
				break;
			case 5:
				guiTexture.texture=Health5;
				Health_current = Health_observed;
				break;
			case 6:
				guiTexture.texture=Health6;
				Health_current = Health_observed;
				break;
			// Above 6 or below -2, nothing changes.
			default:
				break;
			}
		}
	}
}
