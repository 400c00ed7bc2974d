/*
 * Scales the object once at start against a 1024 by 768 reference screen.
 */
using UnityEngine;

public class HUD_GUI_size : MonoBehaviour {	
	private float Sootnoshenie;
	// Use this for initialization
	void Start () {
		//масштабирование интерфейса, дефолтный - 1024 ширина 768 высота 
		float XMasht, YMasht;
		XMasht = Screen.width/1024.0f;
		Sootnoshenie =(Screen.width*1.0f) / (Screen.height*1.0f);
		float CorX = Sootnoshenie / (1024.0f / 768.0f);
		// Wider than 4:3, X scale becomes height/768, matching Y: at 1920x1080, 1.875/1.333 gives
		// 1.406.
		if (Sootnoshenie > (1.34))
			XMasht = XMasht/CorX;
		YMasht = Screen.height/768.0f;
	
		this.transform.localScale = new Vector3 (this.transform.localScale.x*XMasht, this.transform.localScale.y*YMasht, 1.0f);
	}
}
