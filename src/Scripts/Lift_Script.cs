/*
 * While an object tagged Player stays inside this trigger, its rigidbody gets an impulse every
 * physics step in the Destination direction, so the push builds up for as long as it stays inside.
 * Power sets the size. The Up and Down modes add a sideways nudge that follows velocityX from
 * GG_rotation on the object named WhiluZ.
 */
using UnityEngine;

public class Lift_Script : MonoBehaviour {
    public enum Mode
    {
        Up,
        Down,
        Left,
        Right,
        Up_Left,
        Up_Right,
        Down_Left,
        Down_Right
    }
    public Mode Destination;
    /// <summary>
    /// Set once from Power in Start and used only by the four diagonal modes, so editing Power at
    /// runtime changes only the straight modes.
    /// </summary>
    private float PowerDiv;
    public float Power = 1f;
    // Use this for initialization
    void Start () {
        PowerDiv = Power;
	}

    // Update is called once per frame
    void Update()
    {
      
	}
    void OnTriggerStay(Collider col)
    {
        if (col.collider.tag == "Player")
        {

            switch (Destination)
            {
                case Mode.Up:
                    col.rigidbody.AddForce(Vector3.up * Power, ForceMode.Impulse);

                    // col.rigidbody is used directly, so the Player needs a rigidbody. Each step
                    // adds 0.05 toward the sign of velocityX for Up, or against it for Down.
                    float velocityX = GameObject.Find("WhiluZ").GetComponent<GG_rotation>().velocityX;
                    if (velocityX > 0) col.rigidbody.AddForce(Vector3.right * 0.05f, ForceMode.Impulse);
                    if (velocityX < 0) col.rigidbody.AddForce(Vector3.right * -0.05f, ForceMode.Impulse);
                    break;
                case Mode.Down:
                    col.rigidbody.AddForce(Vector3.down * Power, ForceMode.Impulse);

                    velocityX = GameObject.Find("WhiluZ").GetComponent<GG_rotation>().velocityX;
                    if (velocityX > 0) col.rigidbody.AddForce(Vector3.right * -0.05f, ForceMode.Impulse);
                    if (velocityX < 0) col.rigidbody.AddForce(Vector3.right * 0.05f, ForceMode.Impulse);


                    break;
                // Left pushes toward +x and Right toward -x.
                case Mode.Left:
                    col.rigidbody.AddForce(Vector3.right * Power, ForceMode.Impulse);
                    break;
                case Mode.Right:
                    col.rigidbody.AddForce(Vector3.left * Power, ForceMode.Impulse);
                    break;
                // Each diagonal step adds PowerDiv on both axes. With Power 1 that is (±1, ±1),
                // about 1.41 long per step.
                case Mode.Up_Left:
                    col.rigidbody.AddForce(Vector3.up * PowerDiv, ForceMode.Impulse);
                    col.rigidbody.AddForce(Vector3.right * PowerDiv, ForceMode.Impulse);
                    break;
                case Mode.Up_Right:
                    col.rigidbody.AddForce(Vector3.up * PowerDiv, ForceMode.Impulse);
                    col.rigidbody.AddForce(Vector3.left * PowerDiv, ForceMode.Impulse);
                    break;
                case Mode.Down_Left:
                    col.rigidbody.AddForce(Vector3.down * PowerDiv, ForceMode.Impulse);
                    col.rigidbody.AddForce(Vector3.right * PowerDiv, ForceMode.Impulse);
                    break;
                case Mode.Down_Right:
                    col.rigidbody.AddForce(Vector3.down * PowerDiv, ForceMode.Impulse);
                    col.rigidbody.AddForce(Vector3.left * PowerDiv, ForceMode.Impulse);
                    break;
            }
        }




    }
}
