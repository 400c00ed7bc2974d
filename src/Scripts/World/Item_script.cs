using UnityEngine;

public class Item_script : MonoBehaviour {
	
	public Texture Empty;
	public Texture Card;
	public Texture Key;
	public Texture Bomb;
	
	// Use this for initialization
	void Start () {
		// A white tint leaves _MainTex untinted, so Empty shows as drawn.
		renderer.material.SetColor("_Color",Color.white);
		renderer.material.SetTexture ("_MainTex",Empty);		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
