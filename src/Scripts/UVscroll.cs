using UnityEngine;

public class UVscroll : MonoBehaviour
{
    // Scrolling speed is modifiable in the editor
    public float scrollSpeedX = 0.5f, scrollSpeedY = 0.5f;
    public float Xoffset;
    public float Yoffset;
    public bool Bump;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Scrolling is a product of elapsed time and scroll speed
        float offsetX = Time.time * scrollSpeedX + Xoffset;
        // Based on Time.time, so the offset keeps growing: speed 0.5 with Xoffset 0 gives 5 after
        // 10 seconds.
        float offsetY = Time.time * scrollSpeedY + Yoffset;
        
        // Update the texture's offset, leave the tile unchanged
        renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
        
        // Set the bump offset
        if (Bump)
        {
            // Using the same offset keeps the bump map aligned with the main texture.
            renderer.material.SetTextureOffset("_BumpMap", new Vector2(offsetX, offsetY));
        }
	}
}
