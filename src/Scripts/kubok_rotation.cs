using UnityEngine;

// The cup of the map select: spins, in the colour that the profile's time earns (set by MainMenuScript)
public class kubok_rotation : MonoBehaviour {

	public Color col = new Color(1,1,0,1);
	public float speed = 60f;

	void Update ()
	{
		transform.Rotate(Vector3.up * speed * Time.deltaTime);
		renderer.material.color = col;
	}
}
