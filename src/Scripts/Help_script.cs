/*
 * Shows a text box while a Player-tagged collider is inside this trigger and the main camera's
 * MainGameScript reports GameState "play". Pressing Enter in state "hint" hides the box and sets
 * Time.timeScale back to 1.
 */
using UnityEngine;

public class Help_script : MonoBehaviour {
    public string text;
    public GUIStyle StyleTxt;
    bool StateHelp;
    // Use this for initialization
    void Start () {
	
	}
	
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Return) && Camera.mainCamera.GetComponent<MainGameScript>().GameState == "hint")
        {
            StateHelp = false;
            Time.timeScale = 1;
        }
	}
    void OnTriggerEnter(Collider col)
    {
        if (col.collider.tag == "Player")
        {
            StateHelp = true;
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.collider.tag == "Player")
        {
            StateHelp = false;
        }
    }
    void OnGUI()
    {
        if (StateHelp == true && Camera.mainCamera.GetComponent<MainGameScript>().GameState == "play")
        {
            // The layout is made for 1024x768 and scales with the screen. At 1920x1080 the box
            // starts near x 1007, y 267, measures about 416 by 281, and uses font size 45.
            float prx = Screen.width / 1024f;
            float pry = Screen.height / 768f;
            float fxy = Mathf.Sqrt(pry / prx);
            float fxy1 = Mathf.Sqrt(fxy);
            float fxy2 = Mathf.Sqrt(fxy1);
            StyleTxt.fontSize = System.Convert.ToInt16(32 * pry);
            GUI.Box(new Rect(500 * prx / fxy1, 190 * pry, 230 * prx * fxy2, 200 * pry), text, StyleTxt);
        }
    }
}
