/*
 * Drives a player ball that switches between a magnet mode and a free-rolling mode. Update reads
 * the game state from MainGameScript on the main camera, maps mouse and arrow input to
 * state_mouse, and on jump keys swaps modes and starts a short scale animation. FixedUpdate turns
 * state_mouse into torque and jump impulses, caps speed and, in magnet mode, pulls toward GOpoint
 * and searches for a nearer surface while airborne. Collision callbacks supply the contact normal,
 * Stay, Fly and GOpoint. Running out of MapTimer, losing all Health or touching DeadLine writes
 * "gameover1" and freezes x at XStopPoint.
 */
using UnityEngine;
using System;
public class GG_rotation : MonoBehaviour {
	//Upgrade Properties
	public int Health = 6;
	/// <summary>
	/// Torque applied per physics step; copied from PowerTorqueMagneta or PowerTorqueVelocity
	/// whenever the mode changes.
	/// </summary>
	private int PowerTorque;
	public int PowerTorqueMagneta = 50;
	public int PowerTorqueVelocity = 50;
	public float Gravitation=50f;
	public float velocity;
	public float velocityX;
	public float JumpMagneta = 0.2f;
	public float JumpVelocity = 0.6f;
	public float MaxSpeedMagneta = 75f;
	public float MaxSpeedVelocity = 100f;
	public string Aura="none";
	public string Item="none";
	/// <summary>
	/// Multiplier on speed for the jump impulse, taken from JumpMagneta or JumpVelocity.
	/// </summary>
	private float maxJump;
	private float MaxVelocity = 100f;
	/// <summary>
	/// True while airborne; it drives timerHitGround and, in magnet mode, the nearest-surface
	/// search in FixedUpdate.
	/// </summary>
	private bool Fly=false;
	//Other
	public GameObject EffectPrefab;
	public int Score;
	/// <summary>
	/// Point the ball is pulled toward; (0, -900.81, 0) is used as the "no target" value, and
	/// FixedUpdate applies no pull while GOpoint equals it.
	/// </summary>
	public Vector3 GOpoint;
	/// <summary>
	/// Name of the object owning GOpoint; Update treats an empty string as "no target" and gives a
	/// small spin so the search can start.
	/// </summary>
	public string GOpointGO;
	public float MapTimer;
	public int DopBonuses;
	/// <summary>
	/// 0 is idle, 1 animates into rolling mode, 2 animates into magnet mode.
	/// </summary>
	private int tranformation;
	/// <summary>
	/// 0 is no input, 1 is positive z torque, 2 is negative z torque, 3 is a jump request.
	/// </summary>
	public int state_mouse;
	public bool magneto=true;
	private float timerT;
	/// <summary>
	/// Starting radius for the surface search, and the furthest distance at which lightning is
	/// drawn to GOpoint.
	/// </summary>
	private float MinimumMagnetDistance=7f;
	private float timerHitGround;
	public bool Teleported;
	private bool Stay;
	private Vector3 normalvector;
	private GameObject Sfera;
	private GameObject Sfera2;
	private string Gamestate;
	/// <summary>
	/// x position the ball is held at once the state becomes "gameover1".
	/// </summary>
	private float XStopPoint;
	//Sfx
	public AudioClip s_Fall;
	public AudioClip s_Transform;
	public AudioClip s_HitGround1;
	public AudioClip s_HitGround2;
	public AudioClip s_Jump;
	//=================================================================================================
	void Start () {
		transform.parent.FindChild("Aura_plane1").transform.renderer.enabled = false;
		transform.parent.FindChild("Aura_plane2").transform.renderer.enabled = false;
		XStopPoint = transform.position.x;
		Gamestate = Camera.mainCamera.GetComponent<MainGameScript>().GameState;
		tranformation=0;
		timerT=0f;
		state_mouse=0;
		// The sphere effects are hidden until a mode animation shows them.
		Sfera = GameObject.Find ("_SphereL");
		Sfera2 = GameObject.Find ("_SphereM");
		Sfera.renderer.enabled=false;
		Sfera.GetComponent<UVscroll>().enabled=false;
		Sfera.GetComponent<MeshRenderer>().enabled=false;
		Sfera2.renderer.enabled=false;
		Sfera2.GetComponent<UVscroll>().enabled=false;
		Sfera2.GetComponent<MeshRenderer>().enabled=false;
		// Both branches set the mode limits; the angular velocity cap is half of MaxVelocity, e.g.
		// 75 gives 37.5. Magnyts children are visible only in magnet mode.
		if (magneto) {
			GOpoint = new Vector3{x = 0, y = -900.81f, z = 0 };
			GOpointGO = string.Empty;
			Fly=false;			
			maxJump = JumpMagneta;
			MaxVelocity = MaxSpeedMagneta;
			PowerTorque = PowerTorqueMagneta;

			rigidbody.maxAngularVelocity = MaxVelocity * 0.5f;
			GameObject h = GameObject.Find("Magnyts"); 
			for (int i = 0; i < h.transform.childCount; i++){
				GameObject child = h.transform.GetChild(i).gameObject;
				child.renderer.enabled=true;
				child.GetComponent<UVscroll>().enabled=true;
			}
		}
		if (magneto == false) {
			maxJump = JumpVelocity;
			MaxVelocity = MaxSpeedVelocity;
			PowerTorque = PowerTorqueVelocity;
			
			rigidbody.maxAngularVelocity = MaxVelocity * 0.5f;
			GameObject h = GameObject.Find("Magnyts");
			for (int i = 0; i < h.transform.childCount; i++){
				GameObject child = h.transform.GetChild(i).gameObject;
				child.renderer.enabled=false;
				child.GetComponent<UVscroll>().enabled=false;
			}
		}
		//====
		//'v" LightningTrail
		(GameObject.Find ("Magnyts").transform.FindChild("Plane1").GetComponent<TrailRenderer>()).material.SetColor("_TintColor",new Color(0f, 1f, 1f, 1f));
		(GameObject.Find("Plane5").GetComponent<TrailRenderer>()).material.SetColor("_TintColor",new Color(0f, 1f, 1f, 1f));
	}



	//Sound Volume
	void LateUpdate() {
		// Volume is reapplied every frame, so changes to Global.SoundVolume take effect at once.
		gameObject.GetComponent<AudioSource>().volume =Global.SoundVolume;
	}
	//============================
	void Update () {
		// The constant lets the switch below test a bool: "case test" matches magneto == true, and
		// default covers false.
		const bool test = true;

		// This cached copy is also what FixedUpdate reads.
		Gamestate = Camera.mainCamera.GetComponent<MainGameScript>().GameState;

		//hitGround
		if (Fly) {
			// Airtime accumulates here; OnCollisionEnter plays a landing sound only after at least
			// 0.05 s in the air.
			timerHitGround += Time.deltaTime;
		}
		if (Fly == false) {
			timerHitGround=0;
		}





		float Koeff = 1.6f;
		// Koeff2 = 1.6 - 1.055 = 0.545 units of body scale per second.
		float Koeff2 = Koeff - 1.055f;


		//MapTimer
		if (MapTimer <= 0) {
			magneto=false;
			MapTimer=0.1f;
			GetComponent<AudioSource>().PlayOneShot(s_Fall);
			Camera.mainCamera.GetComponent<MainGameScript>().GameState="gameover1";
			XStopPoint=transform.position.x;
		}
		#region Magneto
		//=================
		if (tranformation==1) {
			Sfera.renderer.enabled = true;
			Sfera.GetComponent<UVscroll>().enabled=true;
			Sfera.GetComponent<MeshRenderer>().enabled = true;
			Sfera2.renderer.enabled = true;
			Sfera2.GetComponent<UVscroll>().enabled=true;
			Sfera2.GetComponent<MeshRenderer>().enabled = true;
			timerT+=Time.deltaTime;
			transform.GetChild(0).localScale+= new Vector3{x=-Koeff*Time.deltaTime,y=-Koeff*Time.deltaTime,z=-Koeff*Time.deltaTime};
			transform.localScale+= new Vector3{x=Koeff2*Time.deltaTime,y=Koeff2*Time.deltaTime,z=Koeff2*Time.deltaTime};
			
			
			if(timerT>0.3f){
				Sfera.renderer.enabled = false;
				Sfera.GetComponent<UVscroll>().enabled=false;
				Sfera.GetComponent<MeshRenderer>().enabled = false;
				Sfera2.renderer.enabled = false;
				Sfera2.GetComponent<UVscroll>().enabled=false;
				Sfera2.GetComponent<MeshRenderer>().enabled = false;
				transform.GetChild(0).localScale=new Vector3{x=0.6f,y=1f,z=0.6f};
				transform.localScale=new Vector3{x=1.3f,y=1.3f,z=1.3f};
				tranformation=0;
				timerT=0f;
				//'v" LightningTrail
				(GameObject.Find ("Magnyts").transform.FindChild("Plane1").GetComponent<TrailRenderer>()).material.SetColor("_TintColor",new Color(0f, 1f, 1f, 1f));
				(GameObject.Find("Plane5").GetComponent<TrailRenderer>()).material.SetColor("_TintColor",new Color(0f, 1f, 1f, 1f));


				// Moves each lightning object 1000 units away and disables its emitter, so no
				// lightning shows in rolling mode.
				for(int i=0;i<transform.FindChild("Magnyts").childCount;i++){
					GameObject child = transform.FindChild("Magnyts").GetChild(i).gameObject;
					if(child.transform.childCount>0){
						child.transform.GetChild(0).localPosition=new Vector3{x=1000,y=1000,z=1000};
						child.transform.GetChild(0).GetChild(0).localPosition=new Vector3{x=1000,y=1000,z=1000};
						child.transform.GetChild(0).GetComponent<LightningEmitter>().enabled=false;
					}
				}
			}
		}



		//=================
		if (tranformation==2) {
			Sfera.renderer.enabled = true;
			Sfera.GetComponent<UVscroll>().enabled=true;
			Sfera.GetComponent<MeshRenderer>().enabled = true;
			Sfera2.renderer.enabled = true;
			Sfera2.GetComponent<UVscroll>().enabled=true;
			Sfera2.GetComponent<MeshRenderer>().enabled = true;
			timerT+=Time.deltaTime;
			transform.GetChild(0).localScale+= new Vector3{x=Koeff*Time.deltaTime,y=Koeff*Time.deltaTime,z=Koeff*Time.deltaTime};
			transform.localScale+= new Vector3{x=-Koeff2*Time.deltaTime,y=-Koeff2*Time.deltaTime,z=-Koeff2*Time.deltaTime};
			
			
			if(timerT>0.3f){
				Sfera.renderer.enabled = false;
				Sfera.GetComponent<UVscroll>().enabled=false;
				Sfera.GetComponent<MeshRenderer>().enabled = false;
				Sfera2.renderer.enabled = false;
				Sfera2.GetComponent<UVscroll>().enabled=false;
				Sfera2.GetComponent<MeshRenderer>().enabled = false;
				transform.GetChild(0).localScale=new Vector3{x=1.1f,y=1.5f,z=1.1f};
				transform.localScale=new Vector3{x=1.13f,y=1.13f,z=1.13f};
				tranformation=0;
				timerT=0f;
				//'v" LightningTrail
				(GameObject.Find ("Magnyts").transform.FindChild("Plane1").GetComponent<TrailRenderer>()).material.SetColor("_TintColor",new Color(1f, 0f, 1f, 1f));
				(GameObject.Find("Plane5").GetComponent<TrailRenderer>()).material.SetColor("_TintColor",new Color(1f, 0f, 1f, 1f));
				// Lightning is drawn only when the target lies within MinimumMagnetDistance.
				if(Vector3.Distance(GOpoint,transform.position) <= MinimumMagnetDistance){
					for(int i=0;i<transform.FindChild("Magnyts").childCount;i++){
						GameObject child = transform.FindChild("Magnyts").GetChild(i).gameObject;
						if(child.transform.childCount>0){
							float x1 = GOpoint.x;
							float y1 = GOpoint.y;
							float x = Mathf.Abs(GOpoint.x-transform.position.x);
							float y = Mathf.Abs(GOpoint.y-transform.position.y);
							// Snaps the bolt end to the dominant axis. Ball at (0,0) and GOpoint
							// at (5,1) gives x=5 > y=1, so the end becomes (5,0), a horizontal
							// bolt; if x equals y, the end stays at GOpoint.
							if(x > y){
								y1=transform.position.y;
							}
							if(x < y){
								x1=transform.position.x;
							}
							child.transform.GetChild(0).localPosition=new Vector3{x=0,y=0,z=0};
							child.transform.GetChild(0).GetChild(0).position=new Vector3{x=x1,y=y1,z=transform.position.z};
							child.transform.GetChild(0).GetComponent<LightningEmitter>().lightningBoltJitter=1.0f;
							child.transform.GetChild(0).GetComponent<LightningEmitter>().lightningFrequency=15f;
							child.transform.GetChild(0).GetComponent<LightningEmitter>().lightningWidth=0.5f;
							child.transform.GetChild(0).GetComponent<LightningEmitter>().enabled=true;
						}
					}
				}
			}
		}

		#endregion

		
		//Z Clamping
		if(rigidbody.useGravity==true)
		transform.localRotation = new Quaternion{x = 0, y = 0, z = transform.rotation.z, w = transform.rotation.w};

		if(rigidbody.useGravity==true)
		transform.position = new Vector3{x = transform.position.x, y = transform.position.y, z = 0};

		//==================
		#region Pause,Play,GameOver

		if(Gamestate=="gameover" || Gamestate=="wingame"){
			state_mouse=0;
		}

		// In magnet mode with no target, Fly and a small torque keep the FixedUpdate search
		// running.
		if(Gamestate=="play"){
			MapTimer-=Time.deltaTime;
			if (GOpointGO == string.Empty) {
				if(magneto){
					GOpoint = new Vector3{x = 0, y = -900.81f, z = 0 };
					Fly=true;
					rigidbody.AddTorque (0, 0, 1, ForceMode.Acceleration);
				}
			}
		}
		if (Gamestate == "play" && Teleported)  {
			transform.parent.FindChild("Aura_plane1").transform.renderer.enabled = false;
			transform.parent.FindChild("Aura_plane2").transform.renderer.enabled = false;
		}
		if (Gamestate == "pause")  {
			transform.parent.FindChild("Aura_plane1").transform.renderer.enabled = false;
			transform.parent.FindChild("Aura_plane2").transform.renderer.enabled = false;
		}
		if(Gamestate=="play"&& Teleported==false){
			if(Aura!="none"){
				transform.parent.FindChild("Aura_plane1").transform.renderer.enabled = true;
				transform.parent.FindChild("Aura_plane2").transform.renderer.enabled = true;
			}
		
		// Later checks override earlier ones, so arrow keys beat mouse buttons, and a jump request
		// (3) beats both. With both mouse buttons held and no keys, state_mouse keeps its previous
		// value.
		if(!Input.GetMouseButton(1) &!Input.GetMouseButton(0)){
			state_mouse=0;
		}
		if(Input.GetMouseButton(0) & !Input.GetMouseButton(1)){
			state_mouse=2;
		}
		if (Input.GetMouseButton (1) & !Input.GetMouseButton (0) ) {
			state_mouse=1;
		}
		if(Input.GetKey(KeyCode.E)){
 			Camera.mainCamera.GetComponent<MainGameScript>().GameState = "win_2sec";
		}	
		if (Input.GetKey (KeyCode.LeftArrow) & !Input.GetKey (KeyCode.RightArrow)) {
			state_mouse=2;
		}
		if (!Input.GetKey (KeyCode.LeftArrow) & Input.GetKey (KeyCode.RightArrow) ) {
			state_mouse=1;
		}
		if (Input.GetKey (KeyCode.UpArrow) && magneto==false) {
			state_mouse=3;
		}	
		// Pressing one mouse button while holding the other requests a jump, but only in rolling
		// mode.
		if(Input.GetMouseButton(1)&Input.GetMouseButtonDown(0)||
			Input.GetMouseButtonDown(1) & Input.GetMouseButton(0)){
			if(magneto==false){
				state_mouse=3;
			}
		}			
		//Jump
		if (Input.GetKeyDown (KeyCode.Space)||Input.GetKeyDown(KeyCode.RightAlt)||
			Input.GetMouseButtonDown(2)) {
			switch (magneto) {
			// Magnet to rolling: loads the Velocity limits, starts animation 1, shrinks the
			// collider radius to 1.63 and hides the magnets.
			case test:{
				maxJump = JumpVelocity;
				MaxVelocity = MaxSpeedVelocity;
				PowerTorque = PowerTorqueVelocity;
				rigidbody.maxAngularVelocity = MaxVelocity * 0.5f;
				
				magneto = false;
				tranformation=1;
				GetComponent<AudioSource>().PlayOneShot(s_Transform);
				GetComponent<CapsuleCollider>().radius=1.63f;
				GameObject h = GameObject.Find("Magnyts");
				for (int i = 0; i < h.transform.childCount; i++){
					GameObject child = h.transform.GetChild(i).gameObject;
					child.renderer.enabled=false;
					child.GetComponent<UVscroll>().enabled=false;
				}
				break;}
			default:{
				// Rolling to magnet: clears the target and sets Fly, so the next FixedUpdate
				// searches for a surface; the radius becomes 1.92.
				GOpoint = new Vector3{x = 0, y = -900.81f, z = 0 };
				GOpointGO = string.Empty;
				Fly=true;
				maxJump = JumpMagneta;
				MaxVelocity = MaxSpeedMagneta;
				PowerTorque = PowerTorqueMagneta;
				rigidbody.maxAngularVelocity = MaxVelocity * 0.5f;
				magneto = true;
				tranformation=2;
				GetComponent<AudioSource>().PlayOneShot(s_Transform);
				GameObject h = GameObject.Find("Magnyts"); 
				for (int i = 0; i < h.transform.childCount; i++){
					GameObject child = h.transform.GetChild(i).gameObject;
					child.renderer.enabled=true;
					child.GetComponent<UVscroll>().enabled=true;
				}
				GetComponent<CapsuleCollider>().radius=1.92f;
				break;}
			}

		}	
		}
		#endregion	
	}
	//==============
	void FixedUpdate () {
		#region Death
		if (Health <= 0 && Gamestate=="play") {
			GetComponent<AudioSource>().PlayOneShot(s_Fall);
			magneto = false;
			GOpointGO = string.Empty;
			GOpoint=new Vector3{x = 0, y = -900.81f, z = 0 };		
			// Velocity is zeroed first, so the upward impulse of 10 gives the same hop whatever
			// the prior motion.
			rigidbody.velocity = new Vector3{x = 0, y = 0, z = 0};
			Vector3 velocityA = new Vector3{x = 0, y = 10, z = 0};
			rigidbody.AddForce (velocityA, ForceMode.Impulse);

			Camera.mainCamera.GetComponent<MainGameScript>().GameState="gameover1";
			XStopPoint=transform.position.x;
		}
		#endregion
		// Holds x fixed while y can still change, so the ball falls straight down.
		if (Gamestate == "gameover1") {
			transform.position = new Vector3{x=XStopPoint,y=transform.position.y,z= transform.position.z};
		}

		//====
		//DeadLine
		if (transform.position.y - Camera.mainCamera.transform.position.y < -19.9f) {
			transform.position = new Vector3{x=transform.position.x,y=Camera.mainCamera.transform.position.y-19.9f,z=transform.position.z};
			rigidbody.useGravity=false;
		}
		#region Rotation/jump
		//Rotation
		if (Gamestate == "play" &!Teleported) {

			//---------------Level Magnyt-----------------
			if(magneto){
				// Pull grows as distance shrinks: at distance 3.9, Magnetism = 400 / 4 = 100, so
				// the force is about 3.9 × 100 = 390 toward GOpoint.
				Vector3 difference = GOpoint-transform.position;
				Vector3 end = new Vector3{x = 0, y = -900.81f, z = 0 };
				float Magnetism = 400/(Mathf.Abs(Vector3.Distance(transform.position,GOpoint))+0.1f);
				if(GOpoint != end){
					rigidbody.AddForce(difference*Magnetism,ForceMode.Force);
				}
			}
			
			//--------using velocity as torque------------
			if(state_mouse==1){
				rigidbody.AddTorque (0, 0, PowerTorque, ForceMode.Acceleration);
				// The tube's speed sign follows the torque direction: positive for 1, negative for
				// 2.
				GameObject.Find("Tube_001_").GetComponent<Bur_rotation_Z>().speed= Mathf.Abs(GameObject.Find("Tube_001_").GetComponent<Bur_rotation_Z>().speed);
			}
			if(state_mouse==2){
				rigidbody.AddTorque (0, 0, -PowerTorque, ForceMode.Acceleration);
				GameObject.Find("Tube_001_").GetComponent<Bur_rotation_Z>().speed = Mathf.Abs(GameObject.Find("Tube_001_").GetComponent<Bur_rotation_Z>().speed) * (-1);
			}



			// Uses the largest absolute component, not the vector length.
			velocity = Mathf.Max(
				Mathf.Abs(rigidbody.velocity.x),
				Mathf.Abs(rigidbody.velocity.y),
				Mathf.Abs(rigidbody.velocity.z)
				);
			velocityX=rigidbody.velocity.x;
			
			if(velocity >= MaxVelocity){
				// Each component is clamped separately; with MaxVelocity 75, (90, -20, 0) becomes
				// (75, -20, 0).
				float x1 = Mathf.Min(MaxVelocity, Mathf.Max(-MaxVelocity, rigidbody.velocity.x));
				float y1 = Mathf.Min(MaxVelocity, Mathf.Max(-MaxVelocity, rigidbody.velocity.y));
				float z1 = Mathf.Min(MaxVelocity, Mathf.Max(-MaxVelocity, rigidbody.velocity.z));
				if(rigidbody.useGravity==true)
				rigidbody.velocity = new Vector3(x1, y1, z1);
			}

			//---------------------Jump-------------------
			if (state_mouse == 3 && Stay==true) {
				// When moving sideways on a floor whose normal has |x| < 0.1, an extra x impulse
				// of 5 carries the motion into the jump.
				if(velocityX>0.1f&&Mathf.Abs(normalvector.x) <0.1f ){
					rigidbody.AddForce(5,0, 0, ForceMode.Impulse);}
				if(velocityX<-0.1f&&Mathf.Abs(normalvector.x) <0.1f ){
					rigidbody.AddForce(-5,0, 0, ForceMode.Impulse);}
				GetComponent<AudioSource>().PlayOneShot(s_Jump);
				// The impulse follows the contact normal. With default magnet values (maxJump 0.2,
				// MaxVelocity 75) it ranges from 10 up to 15: speed 30 gives 6, raised to 10;
				// speed 60 gives 12.
				rigidbody.AddForce(
					(normalvector) * //Axis
					Mathf.Min(Mathf.Max(10f, velocity * maxJump), MaxVelocity * maxJump), //Force Jump
					ForceMode.Impulse);
				// Clearing Stay blocks a second jump until a new contact sets it again.
				Stay=false;
				Fly=true;

			}
		
		}
		// While airborne in magnet mode, the nearest child of _Map, or grandchild of _Transport
		// tagged "_Map", whose pivot lies within the radius becomes the target. If none is found,
		// the current target is kept. This runs in every game state.
		if(magneto){
			float MinimumDistance = MinimumMagnetDistance;
			if(Fly){
				Vector3 GOpointlocal = new Vector3{x = 0, y = -900.81f, z = 0 };
				string GOpointGOlocal=string.Empty;
				if (GOpoint != GOpointlocal) {
					GOpointlocal = GOpoint;
					GOpointGOlocal = GOpointGO;
				}
				GameObject h=GameObject.Find ("_Map");
				for(int i=0;i<h.transform.childCount;i++){
					GameObject child = h.transform.GetChild(i).gameObject;
					Vector3 childPosition = h.transform.GetChild(i).position; 
					float Distancelocal = Mathf.Abs(Vector3.Distance(childPosition,transform.position));
					if(Distancelocal < MinimumDistance){
						MinimumDistance=Distancelocal;
						GOpointlocal = child.transform.position;
						GOpointGOlocal=child.name;
					}
				}
				//_Transport
				GameObject h2=GameObject.Find ("_Transport");
				for(int i=0;i<h2.transform.childCount;i++){
					GameObject child2 = h2.transform.GetChild(i).gameObject;
					if(child2.transform.childCount>0){
						for(int j=0;j<child2.transform.childCount;j++){
							GameObject child = child2.transform.GetChild(j).gameObject;
							Vector3 childPosition = child2.transform.GetChild(j).position; 
							float Distancelocal = Mathf.Abs(Vector3.Distance(childPosition,transform.position));
							if(Distancelocal < MinimumDistance && child.tag=="_Map"){
								MinimumDistance=Distancelocal;
								GOpointlocal = child.transform.position;
								GOpointGOlocal=child.name;
							}
						}
					}
				}
				
				GOpoint=GOpointlocal;
				GOpointGO=GOpointGOlocal;
				
			}
		}
		
		#endregion
	}
	//-----------------------Collide-------------------------
	void OnTriggerEnter (Collider col) {
		// This local hides the cached field, so the check uses the current state.
		string Gamestate = Camera.mainCamera.GetComponent<MainGameScript>().GameState;
		#region DeadLine
		if (col.name == "DeadLine" && Gamestate=="play") {
			GetComponent<AudioSource>().PlayOneShot(s_Fall);
			magneto = false;
			rigidbody.velocity = new Vector3{x = 0, y = 0, z = 0};
			Vector3 velocity = new Vector3{x = 0, y = 10, z = 0};
			rigidbody.AddForce (velocity, ForceMode.Impulse);
			// Offsets the collider 1000 units along z, away from the z = 0 plane the ball is held
			// to, so the ball no longer touches the level.
			GetComponent<CapsuleCollider>().center=new Vector3{x=0,y=0,z=1000f};
			Camera.mainCamera.GetComponent<MainGameScript>().GameState="gameover1";
			XStopPoint=transform.position.x;
		}
		#endregion
		
	}

	void OnCollisionEnter(Collision col){
		#region normal
		Fly=true;
		// Any collision records the first contact normal and sets Stay; the rest applies only to
		// map surfaces.
		normalvector = col.contacts[0].normal;
		Stay=true;
		#endregion
		#region OnCollisionEnter
		if ((col.transform.parent && col.transform.parent.name == "_Map") || col.transform.tag == "_Map"){
			// The magnet target becomes the last contact point, so the pull continues toward the
			// surface just hit.
			if (magneto) { GOpoint = col.contacts[col.contacts.Length-1].point; GOpointGO = col.transform.name;}
			Fly=false;
			Instantiate (GetComponent<GG_rotation>().EffectPrefab,col.contacts[0].point,Quaternion.identity);
			if(timerHitGround >= 0.05f){
				// Picks one of two landing sounds, each with roughly equal chance.
				float kof=UnityEngine.Random.value;
				if(kof >= 0.5f){
					GetComponent<AudioSource>().PlayOneShot(s_HitGround1);
				}
				if(kof < 0.5f){
					GetComponent<AudioSource>().PlayOneShot(s_HitGround2);
				}
				
				timerHitGround=0;
			}
		}
		#endregion
		
	}
	void OnCollisionExit(Collision col){
		
		// Leaving any map or "_Map_no_magnet" surface clears Stay; other objects leave it
		// unchanged.
		if ((col.transform.parent && col.transform.parent.name == "_Map") || col.transform.tag == "_Map" || (col.transform.parent && col.transform.parent.name == "_Map_no_magnet") || col.transform.tag == "_Map_no_magnet"){
			Stay=false;
		}
	}
	
	void OnCollisionStay(Collision col){
		//Player stay on Floor '^';
		normalvector = col.contacts[0].normal;
		if ((col.transform.parent && col.transform.parent.name == "_Map") || col.transform.tag == "_Map"){ 
			Stay=true; 
			GOpoint = col.contacts[col.contacts.Length-1].point; 
			GOpointGO = col.transform.name;
		}
		if (col.transform.parent && (col.transform.parent.name == "_Map_no_magnet" || col.transform.parent.name == "_Transport")){
			Stay=true;
		}
	}
}
