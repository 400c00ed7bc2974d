/*
 * Keeps the camera at the target object's x, and at its y plus DiffVertical, each frame, leaving
 * the camera's own z unchanged. F7 shows and F8 hides four named GUI textures, but only while
 * MainGameScript on the same object reports "play". HUD_Verification keeps HUD_Enable and
 * MainGameScript.HUD_Enabled in step.
 */
using UnityEngine;

public class Camera_follow_script : MonoBehaviour {

	public float DiffVertical=6f;
	public GameObject GO;

	private float x_def_cam;
	public bool HUD_Enable=true;
//=======================================
	void  Start (){
		// HUD_Enable starts true, so this call takes the hide branch and the HUD begins hidden.
		HUD_Verification(false);
		}

	void  Update (){
		x_def_cam = 0;
		if (HUD_Enable == true) {
			transform.position = new Vector3 {x = GO.transform.position.x-x_def_cam, y = GO.transform.position.y +DiffVertical, z = transform.position.z};
		}
		if(HUD_Enable==false){
			transform.position = new Vector3 {x = GO.transform.position.x, y = GO.transform.position.y +DiffVertical, z = transform.position.z};
		}
		//Hud Скрытие/Показ
		if (Input.GetKeyDown (KeyCode.F7) && GetComponent<MainGameScript>().GameState=="play") {
			HUD_Verification(true);
			GetComponent<MainGameScript>().HUD_Enabled=true;
		}	
		if (Input.GetKeyDown (KeyCode.F8) && GetComponent<MainGameScript>().GameState=="play") {
			HUD_Verification(false);
			GetComponent<MainGameScript>().HUD_Enabled=false;
		}	
	}
//==================================================
//Верификация
	public void HUD_Verification(bool aHUDEnable){
		// Each branch runs only when the request differs from the current state, so pressing the
		// same key again does nothing.
		if (aHUDEnable == true && HUD_Enable==false) {
			GameObject.Find("GUI_Energy").GetComponent<GUITexture> ().enabled = true;
			GameObject.Find("GUI_hud2").GetComponent<GUITexture> ().enabled = true;
			GameObject.Find("GUI_item").GetComponent<GUITexture> ().enabled = true;
			GameObject.Find("GUI_hud1").GetComponent<GUITexture> ().enabled = true;
			HUD_Enable=true;
			GetComponent<MainGameScript>().HUD_Enabled=true;
				
		}
		if (aHUDEnable==false && HUD_Enable==true){
			GameObject.Find("GUI_Energy").GetComponent<GUITexture> ().enabled=false;
			GameObject.Find("GUI_hud2").GetComponent<GUITexture> ().enabled=false;
			GameObject.Find("GUI_item").GetComponent<GUITexture> ().enabled = false;
			GameObject.Find("GUI_hud1").GetComponent<GUITexture> ().enabled=false;
			HUD_Enable=false;
			GetComponent<MainGameScript>().HUD_Enabled=false;
			
		}
	}
}
