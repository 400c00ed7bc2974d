/*
 * Draws one skinned button that loads the "mainmenu" scene, scaled from a 1024x768 layout.
 */
using UnityEngine;

public class ComingSoon : MonoBehaviour {
	private float KoeffH;
	private float KoeffW;
	public GUISkin skin;
	// Use this for initialization
	void Start () {
		KoeffW = Screen.width / 1024f;
		KoeffH = Screen.height / 768f;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void  OnGUI (){
		GUI.skin=skin;
		// Koeff is the square root of the height-to-width scale ratio, and Koeff2 and Koeff3 are
		// its further roots; at 1920x1080 they come to about 0.87, 0.93 and 0.96.
		float Koeff = Mathf.Sqrt(KoeffH/KoeffW);
		float Koeff2 = Mathf.Sqrt(Koeff);
		float Koeff3 = Mathf.Sqrt(Koeff2);
		if (GUI.Button (new Rect (340f*KoeffW*Koeff3, 580f*KoeffH, 340f*KoeffW*Koeff2*Koeff3, 60f*KoeffH), "BACK TO MAIN MENU")) {
			Application.LoadLevel("mainmenu");
		}
	}
}
