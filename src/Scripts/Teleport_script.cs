/*
 * Moves the object named WhiluZ from this pad to TargetPort. When WhiluZ enters a small box around
 * the pad, the transfer runs in stages. Stage 0, in Update, freezes its rigidbody and hides it.
 * Stage 1, in FixedUpdate, slides WhiluZ's parent until the main camera lines up with TargetPort.
 * Stage 2, in Update, restores everything. The Teleported flag on GG_rotation and TeleportEnable
 * on both pads block repeat transfers, which resume only after OnTriggerExit releases the pair.
 */
using UnityEngine;

public class Teleport_script : MonoBehaviour
{
    public GameObject TargetPort;
    public bool Active=true;
    /// <summary>
    /// Set when a transfer starts here and still true after it ends. Only OnTriggerExit clears it,
    /// either on this pad or on the linked pad.
    /// </summary>
    bool TeleportEnable;
    GameObject GO,GO2;
    /// <summary>
    /// -1 idle, 0 start, 1 moving, 2 finish, then back to -1.
    /// </summary>
    public int stage=-1;
    /// <summary>
    /// timer advances at real time multiplied by deltatimer, so it stands still while deltatimer is
    /// 0.
    /// </summary>
    float timer,deltatimer;
    float deltaX, deltaY, deltaZ;
    /// <summary>
    /// Half-sizes of the box that WhiluZ must enter: 1.4 in x and z, 1 in y.
    /// </summary>
    float MaxdeltaX = 1.4f, MaxdeltaY = 1f, MaxdeltaZ = 1.4f;
    public AudioClip SoundOn, SoundOff;
    // Use this for initialization
    void Start()
    {
        stage = -1;
        timer = 0;
        deltatimer = 0;
        // CrumpleC runs only on an active pad when Global.Quality is exactly 6.
        if (Active == true && Global.Quality == 6)
        {
            transform.GetComponent<CrumpleC>().enabled = true;
        }
        else
        {
            transform.GetComponent<CrumpleC>().enabled = false;
        }
        GO = GameObject.Find("WhiluZ");
        GO2 = GameObject.Find("WhiluZ");
    }
    void FixedUpdate()
    {
        switch (TeleportEnable)
        {
            case false:
                deltaX = Mathf.Abs(this.transform.position.x - GO2.transform.position.x);
                if (deltaX <= MaxdeltaX)
                {
                    deltaY = Mathf.Abs(this.transform.position.y - GO2.transform.position.y);
                    if (deltaY <= MaxdeltaY)
                    {
                        deltaZ = Mathf.Abs(this.transform.position.z - GO2.transform.position.z);
                    // Departure: WhiluZ is inside the box, is not marked Teleported, and the
                    // linked pad is not busy.
                    if (deltaZ <=MaxdeltaZ && GO2.GetComponent<GG_rotation>().Teleported == false
                        && TargetPort.GetComponent<Teleport_script>().TeleportEnable == false)
                        {
                            TeleportEnable = true;
                            deltatimer = 1;
                            stage = 0;
                        }
                    // Arrival: WhiluZ comes in marked Teleported while the linked pad has finished
                    // (stage -1) but is still enabled. Clearing the flag here lets OnTriggerExit
                    // release both pads later.
                    if (deltaZ <= MaxdeltaZ && GO2.GetComponent<GG_rotation>().Teleported == true && TargetPort.GetComponent<Teleport_script>().stage == -1
                        && TargetPort.GetComponent<Teleport_script>().TeleportEnable == true)
                        {
                            GO2.GetComponent<GG_rotation>().Teleported = false;
                            deltatimer = 1;
                        TargetPort.GetComponent<Teleport_script>().TeleportEnable = true;
                        }
                    }
                }
                break;
        }
            // Progress is measured from the main camera. Its x must come within 0.22 of TargetPort
            // and its y within 0.22 of TargetPort's y plus 6. GO, set to WhiluZ's parent in stage
            // 0, moves 10 units per second.
            if (TeleportEnable == true && stage == 1)
            {
                int var = 0;
                float delta = 0.22f;
                deltaX = Mathf.Abs(Camera.mainCamera.transform.position.x - TargetPort.transform.position.x);
                deltaY = Camera.mainCamera.transform.position.y - 6 - TargetPort.transform.position.y;
                deltaZ = Camera.mainCamera.transform.position.z - TargetPort.transform.position.z;
                
                if (deltaX > delta)
                {
                    // velocityX is set to 35 when far in x or when deltaZ is above 20, and to 10
                    // when close in x with deltaZ below 20. A deltaZ of exactly 20 leaves it
                    // unchanged.
                    if (deltaX >= 1f)
                    {
                        GameObject.Find("WhiluZ").GetComponent<GG_rotation>().velocityX = 35;
                    }
                    if (deltaX < 1f && deltaZ < 20)
                    {
                        GameObject.Find("WhiluZ").GetComponent<GG_rotation>().velocityX = 10;
                    }
                    if (deltaX < 1f && deltaZ > 20)
                    {
                        GameObject.Find("WhiluZ").GetComponent<GG_rotation>().velocityX = 35;
                    }
                    // Example: camera x 10 and TargetPort x 4 give sign +1, so the parent moves
                    // toward -x.
                    GO.transform.Translate(Vector3.left * Mathf.Sign(Camera.mainCamera.transform.position.x - TargetPort.transform.position.x) * Time.deltaTime * 10, Space.World);

                }
                if (deltaX <= delta)
                {
                    if (deltaZ < 20)
                    {
                        GameObject.Find("WhiluZ").GetComponent<GG_rotation>().velocityX = 0;
                        var++;
                       
                    }
                    else
                    {
                        GameObject.Find("WhiluZ").GetComponent<GG_rotation>().velocityX = 35;
                    }
                }
                // Example: camera y 12 and TargetPort y 5 give deltaY 1, which is above 0.22, so
                // GO moves down in its own space.
                if (deltaY > delta)
                {
                    GO.transform.Translate(Vector3.down * Time.deltaTime * 10, Space.Self);
                    
                }
                if (deltaY < -delta)
                {
                    GO.transform.Translate(Vector3.up * Time.deltaTime * 10, Space.Self);
                    
                }
                if (deltaY < delta & deltaY > -delta)
                {
                    var++;
                }
                // Both axes are settled, so Update finishes the transfer.
                if (var == 2)
                {
                    timer = 0;
                    stage = 2;
                }
            }
    }
    // Update is called once per frame
    void Update()
    { 
        
        // Sparks stop about 1.5 seconds after a departure or an arrival sets deltatimer to 1.
        timer += Time.deltaTime * deltatimer;
        if (timer > 1.5f)
        {
            transform.FindChild("GG_spartks_teleports").GetComponent<ParticleEmitter>().emit = false;
            timer = 0;
            deltatimer = 0;
        }
        if (TeleportEnable == true)
        {
            // This block runs once, because it ends by setting stage 1, which also keeps the stage
            // 2 check below from firing in the same frame.
            if (stage == 0)
            {
                GameObject.Find("_Sound").audio.PlayOneShot(SoundOn);
                GO = GameObject.Find("WhiluZ");
                // Velocities are cleared while the body is non-kinematic. The body is then made
                // kinematic with collisions and gravity off.
                GO.transform.rigidbody.isKinematic = false;
                GO.transform.rigidbody.velocity = new Vector3(0, 0, 0);
                GO.transform.rigidbody.angularVelocity = new Vector3(0, 0, 0);
                GO.transform.rigidbody.detectCollisions = false;
                GO.transform.rigidbody.useGravity = false;
                GO.transform.rigidbody.isKinematic = true;
              
                // The collider center, xxx and both Aura planes are moved far away; stage 2 puts
                // them back at zero.
                GO.GetComponent<CapsuleCollider>().center = new Vector3(0, 500, 1000);
                GameObject.Find("xxx").transform.position = new Vector3(0, 0, 1000f);
                GameObject.Find("Aura_plane1").transform.position = new Vector3(1000f, 1000f, 1000f);
                GameObject.Find("Aura_plane2").transform.position = new Vector3(1000f, 1000f, 1000f);
                GO = GameObject.Find("Magnyts");
                for (int i = 0; i < GO.transform.childCount; i++)
                {
                    GameObject Child = GO.transform.GetChild(i).gameObject;
                    if (Child.GetComponent<Renderer>())
                    {
                        Child.renderer.enabled = false;
                    }
                }
                GO = GameObject.Find("WhiluZ");
                for (int i = 0; i < GO.transform.childCount; i++)
                {
                    GameObject Child = GO.transform.GetChild(i).gameObject;
                    if (Child.GetComponent<Renderer>())
                    {
                        Child.renderer.enabled = false;
                    }
                }
                GO = GameObject.Find("WhiluZ").transform.parent.gameObject;
                GameObject.Find("Magnyts").transform.FindChild("Plane1").GetComponent<TrailRenderer>().enabled = false;
                GameObject.Find("Magnyts").transform.FindChild("Plane5").GetComponent<TrailRenderer>().enabled = false;
                GameObject.Find("WhiluZ").GetComponent<GG_rotation>().Teleported = true;
                stage = 1;
            }
            // Undoes stage 0, but the rigidbody is left non-kinematic and state_mouse is reset to
            // 0.
            if (stage == 2)
            {
                GameObject.Find("_Sound").audio.PlayOneShot(SoundOff);
                GO = GameObject.Find("WhiluZ");
                GO.GetComponent<GG_rotation>().state_mouse = 0;
                GO.transform.rigidbody.isKinematic = false;
                GO.transform.rigidbody.velocity = new Vector3(0, 0, 0);
                GO.transform.rigidbody.angularVelocity = new Vector3(0, 0, 0);
                GO.transform.rigidbody.detectCollisions = true;
                GO.transform.rigidbody.useGravity = true;
                GO.GetComponent<CapsuleCollider>().center = new Vector3(0, 0, 0);
                GameObject.Find("xxx").transform.position = new Vector3(0, 0, 0);
                GameObject.Find("Aura_plane1").transform.position = new Vector3(0, 0, 0);
                GameObject.Find("Aura_plane2").transform.position = new Vector3(0, 0, 0);
                GO = GameObject.Find("Magnyts");
                for (int i = 0; i < GO.transform.childCount; i++)
                {
                    GameObject Child = GO.transform.GetChild(i).gameObject;
                    if (Child.GetComponent<Renderer>())
                    {
                        Child.renderer.enabled = true;
                    }
                }
                GO = GameObject.Find("WhiluZ");
                for (int i = 0; i < GO.transform.childCount; i++)
                {
                    GameObject Child = GO.transform.GetChild(i).gameObject;
                    if (Child.GetComponent<Renderer>())
                    {
                        Child.renderer.enabled = true;
                    }
                }
                if (GO.GetComponent<GG_rotation>().Teleported == true)
                {
                    // GOpoint gets TargetPort's position lowered by 1.8 in y.
                    GO.GetComponent<GG_rotation>().GOpoint = new Vector3(TargetPort.transform.position.x, TargetPort.transform.position.y - 1.8f, TargetPort.transform.position.z);
                }
                GameObject.Find("Magnyts").transform.FindChild("Plane1").GetComponent<TrailRenderer>().enabled = true;
                GameObject.Find("Magnyts").transform.FindChild("Plane5").GetComponent<TrailRenderer>().enabled = true;
                deltatimer = 0;
                timer = 0;
                stage = -1;
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        // Any collider turns the sparks on. Only the timer in Update turns them off, and that
        // timer runs only while deltatimer is 1.
        transform.FindChild("GG_spartks_teleports").GetComponent<ParticleEmitter>().emit = true;

    }

    void OnTriggerExit(Collider col)
    {
        // Releases both pads, for example on the arrival pad after its check has cleared
        // Teleported.
        if (col.transform.collider.tag == "Player" && TeleportEnable == false && col.GetComponent<GG_rotation>().Teleported == false)
        {
            TargetPort.GetComponent<Teleport_script>().TeleportEnable = false;
            TeleportEnable = false;
        }
    }
}
