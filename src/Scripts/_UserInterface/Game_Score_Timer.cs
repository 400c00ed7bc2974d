/*
 * Shows the rounded MapTimer from WhiluZ's GG_rotation in the attached GUIText, starting blank.
 */
using UnityEngine;

public class Game_Score_Timer : MonoBehaviour {


	// Use this for initialization
	void Start () {
		this.gameObject.GetComponent<GUIText>().text = string.Empty;
	}
	
	// Update is called once per frame
	void Update () {
		// Outside these two states the text keeps its last value, so the timer display freezes.
		if ( Camera.mainCamera.GetComponent<MainGameScript>().GameState == "play" || 
				Camera.mainCamera.GetComponent<MainGameScript>().GameState =="win_2sec") {
			this.gameObject.GetComponent<GUIText>().text = System.Convert.ToString(Mathf.Round(GameObject.Find ("WhiluZ").GetComponent<GG_rotation>().MapTimer));
		}
	}
}
