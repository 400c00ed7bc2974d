/*
 * Shows the Empty texture, tinted white, on the attached GUITexture when the object starts.
 */
using UnityEngine;

public class GUI_itemScript : MonoBehaviour {
	
	public Texture Empty;
	public Texture Card;
	public Texture Key;
	public Texture Bomb;
	
	// Use this for initialization
	void Start () {
		guiTexture.texture = Empty;		
		guiTexture.color = Color.white;
	}	
}
