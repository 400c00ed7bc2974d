/*
 * Runs one level's lifecycle as a string-keyed state machine that Update and OnGUI share. Start
 * sets up quality, audio and screen scaling and holds the player object still. Update advances the
 * timed states, toggles pause, saves changed settings and prepares the win and game-over screens.
 * OnGUI draws whichever menu or HUD the current GameState calls for and switches state from its
 * buttons. Several states tested here, such as win_2sec, gameover1, _Back and _Restart, are never
 * assigned in this class, so they are reached only by writing the public GameState from outside.
 * Settings, best times, profile progress and a top-ten score table are saved to files in the
 * working directory.
 */
using UnityEngine;
using System.IO;

public class MainGameScript : MonoBehaviour {
	[HideInInspector]
	public string GameState="start_2sec";
	[HideInInspector]
	public string StateSelected="none";
	
	/// <summary>
	/// Running grand total built up step by step during the win tally in _pre2_wingame, then shown
	/// on the win screen and ranked by ScoreTableRecord.
	/// </summary>
	private int TotalScore;
	/// <summary>
	/// Target values copied from GG_rotation when the end screen is prepared: whole seconds of
	/// remaining map timer, raw score and bonus count.
	/// </summary>
	private int TotalTimeScore;
	private int TotalScoreScore;
	private int TotalBonusScore;
	
	/// <summary>
	/// Counters that climb toward the matching target fields during the tally, so the win screen
	/// shows the numbers rolling up.
	/// </summary>
	private int TotalTimeScore2;
	private int TotalScoreScore2;
	private int TotalBonusScore2;
	
	/// <summary>
	/// Seconds the level-name intro lasts before play starts; the win_2sec state reuses the same
	/// wait.
	/// </summary>
	public int TimeToSee=3;
	/// <summary>
	/// Holds the map timer's starting value until the win; _pre1_wingame then overwrites it with
	/// start minus remaining, and that difference is what gets compared and saved as a best time.
	/// </summary>
	private int MapTimeLimit;
	
	/// <summary>
	/// Live slider values; the TMP copies hold the last applied value, so Update can spot a change
	/// and persist it once.
	/// </summary>
	private float SoundVolume;
	private float MusicVolume;
	private float SoundVolumeTMP;
	private float MusicVolumeTMP;
	/// <summary>
	/// Toggle value from the pause menu, compared with FullScreenTMP in Update to apply and save a
	/// change only once.
	/// </summary>
	private bool FullScreen;
	private bool FullScreenTMP;
	
	//HUD
	//------------------------------------------
	public bool HUD_Enabled;
	
	//Sound
	public AudioClip clickaudio;
	
	//textures
	public Texture LevelName;
	//color
	public Color LevelColor;
	public GUISkin skinMenu;
	public GUISkin skinGame;
	public Color ColHUD;
	//------------------------------------------
	
	//pausescript
	//------------------------------------------
	
	private float HudGUI2_xpos;
	/// <summary>
	/// Screen-pixel anchor for the in-game HUD, derived from the GUI_hud2 object in Start.
	/// </summary>
	private float HudGUI2_ypos;
	
	/// <summary>
	/// The player object, cached in Start so the HUD does not search for it every frame.
	/// </summary>
	GameObject GOp;
	//------------------------------------------
	
	private float timerG;
	
	//screen
	private float KoeffH;//koeff of height of window (y)
	/// <summary>
	/// Ratio of the window width to the 1024-pixel reference width that all GUI rectangles are laid
	/// out in.
	/// </summary>
	private float KoeffW;//koeff of width of window (x)
	/// <summary>
	/// The square root of KoeffH/KoeffW, and each of the three fields below is the square root of
	/// the one before. At 1280x720 they are about 0.866, 0.931, 0.965 and 0.982; at 1024x768 all
	/// four are 1, so they only nudge layouts on other aspect ratios.
	/// </summary>
	private float Koren;//square root of KohH/KosW
	private float KorenDbl;
	private float KorenTrpl;
	private float KorenQuad;
	
	/// <summary>
	/// Set once ScoreTableRecord has run, so the record and score-table file writes happen only
	/// once while the win screen is redrawn every frame.
	/// </summary>
	private bool RecordVerification;
	/// <summary>
	/// Result of RecordVerify, kept so the "NEW BEST TIME" label stays visible on every later
	/// frame.
	/// </summary>
	private bool RecordVerificationTime;
	
	/// <summary>
	/// Runs once when the level loads. It must complete before Update, because Update relies on the
	/// cached player object, the scaling factors, the volume copies and the initial MapTimeLimit.
	/// </summary>
	void Start ()	//start
	{ 
		// A Find by name returns null if no object is named WhiluZ, so the HUD and the end screens
		// depend on this object existing in every level scene.
		GOp=GameObject.Find("WhiluZ");
		
		// Both the live volume and its TMP copy start from the global value, so Update sees no
		// change and writes nothing to options.txt until a slider actually moves.
		SoundVolume=Global.SoundVolume;
		MusicVolume=Global.MusicVolume;
		SoundVolumeTMP=Global.SoundVolume;
		MusicVolumeTMP=Global.MusicVolume;
		// Keeps the anaglyph stereo effect in step with the global Stereo3D flag.
		if (Global.Stereo3D)
		{
			this.GetComponent<AnaglyphizerC>().enabled=true;		
		}
		if (!Global.Stereo3D)
		{
			this.GetComponent<AnaglyphizerC>().enabled=false;	
		}
		
		// Maps Unity's six quality levels to the indices 0 through 5, from Fastest to Fantastic;
		// the effect and shadow choices below branch on this index.
		switch(QualitySettings.currentLevel)
		{	
			case(QualityLevel.Fastest):Global.Quality=0;break;
			case(QualityLevel.Fast):Global.Quality=1;break;
			case(QualityLevel.Simple):Global.Quality=2;break;
			case(QualityLevel.Good):Global.Quality=3;break;
			case(QualityLevel.Beautiful):Global.Quality=4;break;
			case(QualityLevel.Fantastic):Global.Quality=5;break;
		}
		// SSAO starts off here and is re-enabled only at index 5.
		this.transform.GetComponent<SSAOEffect>().enabled=false;
		// Indices 3 to 5 turn glow on and pick no, hard or soft shadows. Index 5 also turns on
		// SSAO. Below 3, glow and shadows are off.
		if (Global.Quality>=3)
		{
			Camera.mainCamera.GetComponent<GlowEffect>().enabled=true;
			if (Global.Quality==3)this.transform.FindChild("LIGHT").light.shadows=LightShadows.None;	
			if (Global.Quality==4){this.transform.FindChild("LIGHT").light.shadows=LightShadows.Hard;}
			if (Global.Quality==5)
				{
					this.transform.GetComponent<SSAOEffect>().enabled=true;
					this.transform.FindChild("LIGHT").light.shadows=LightShadows.Soft;	
				}
		}
		if (Global.Quality<3){this.transform.GetComponent<GlowEffect>().enabled=false;
							this.transform.FindChild("LIGHT").light.shadows=LightShadows.None;}				
		GameObject.Find("_Sound").GetComponent<AudioSource>().volume=SoundVolume;
		this.transform.GetComponent<AudioSource>().volume=MusicVolume;
		// Saves the map timer's value at load, rounded to a whole number, as the reference that
		// the win state subtracts from.
		MapTimeLimit=System.Convert.ToInt16(GameObject.Find("WhiluZ").GetComponent<GG_rotation>().MapTimer);
		RecordVerification=false;
		StateSelected="none";
		FullScreen=Global.FullScreen;
		FullScreenTMP=Global.FullScreen;
		
		// Scale factors against a 1024x768 layout; for example, a 1920x1080 window gives KoeffW
		// 1.875 and KoeffH 1.40625.
		KoeffW=Screen.width/1024.0f;//koeff of width of window (x)
		KoeffH=Screen.height/768.0f;//koeff of height of window (y)
		Koren=Mathf.Sqrt(KoeffH/KoeffW);
		KorenDbl=Mathf.Sqrt(Koren);
		KorenTrpl=Mathf.Sqrt(KorenDbl);
		KorenQuad=Mathf.Sqrt(KorenTrpl);

//-------------------------------------------
		HudGUI2_xpos=GameObject.Find("GUI_hud2").transform.position.x*Screen.width;
		HudGUI2_ypos=(1-GameObject.Find("GUI_hud2").transform.position.y)*Screen.height;
//-------------------------------------------		
			timerG=0.0f;
		
		// Shows the level title texture during the intro; Update hides it when play begins.
		GameObject.Find("Level_name").renderer.material.SetTexture("_MainTex",LevelName);//LevelName is texture
		GameObject.Find("Level_name").renderer.enabled=true;
		
		// Hides the pause and end-of-level menu objects and disables the pause-item scripts, so
		// nothing can be selected before it is shown.
		GameObject.Find("mPause").renderer.enabled=false;
		GameObject.Find("mBack").renderer.enabled=false;
		GameObject.Find("mBack").GetComponent<SelectPauseScript>().enabled=false;
		GameObject.Find("mRestart").renderer.enabled=false;
		GameObject.Find("mRestart").GetComponent<SelectPauseScript>().enabled=false;
		GameObject.Find("mExit").renderer.enabled=false;
		GameObject.Find("mExit").GetComponent<SelectPauseScript>().enabled=false;
		
		GameObject.Find("mScore").renderer.enabled=false;
		GameObject.Find("mNext2").renderer.enabled=false;
		GameObject.Find("mRestart2").renderer.enabled=false;
		GameObject.Find("mExit2").renderer.enabled=false;
		//-----end-----

		GameObject p=GameObject.Find("WhiluZ");
		// Holds the player in place during the intro: with gravity off and the collider set as a
		// trigger, it neither falls nor collides until Update releases it.
		p.rigidbody.useGravity=false;
		p.collider.isTrigger=true;
		GameState="start_2sec";
	}//end of start
	
	//**********
	
	void Update ()	//update
	{
		//playscript
		//----------------------
		if (GameState=="start_2sec") //start of level
		{
			// Intro countdown. After TimeToSee seconds it enables the HUD, hides the title and
			// fade overlay, gives the player physics back and switches to play.
			timerG+=Time.deltaTime;
			if (timerG>TimeToSee) 
			{
				Time.timeScale=1.0f; //Game speed
				HUD_Enabled=true;
				// Passes the HUD flag to the camera script so both agree on whether the HUD is
				// showing.
				this.transform.GetComponent<Camera_follow_script>().HUD_Verification(HUD_Enabled);
				timerG=0.0f;
				GameObject.Find("Level_name").renderer.enabled=false;
				GameObject.Find("_Fade").renderer.enabled=false;
				GameObject p=GameObject.Find("WhiluZ");
				p.rigidbody.useGravity=true;
				p.collider.isTrigger=false;
					
				GameState="play"; //start of game
			}
		}
		// While playing, this re-forces normal speed and hides the cursor every frame.
		if (GameState=="play")
		{
			Time.timeScale=1.0f;
			Screen.showCursor=false;
		}
		
	//pausescript
	//----------------------------------
	
		if (Input.GetKeyDown(KeyCode.Escape)) //Escape checking
		{
			// Escape toggles between play and pause only; in any other state it is ignored.
			// Pausing shows the menu objects and the fade and sets timeScale to 0; resuming
			// reverses each step.
			if ((GameState=="pause")||(GameState=="play"))
			{
				switch(GameState)
				{
					case "pause":GameObject.Find("mPause").renderer.enabled=false;//pause showing
								GameObject.Find("mBack").renderer.enabled=false;//Back showing
								GameObject.Find("mRestart").renderer.enabled=false;//Restart showing
								GameObject.Find("mExit").renderer.enabled=false;//Exit showing
								Time.timeScale=1;
								GameObject.Find("_Fade").renderer.enabled=false;
								Screen.showCursor=false;//Cursor hide
								GameState="play";
								break;
					case "play":GameObject.Find("mPause").renderer.enabled=true;//Pause showing
								GameObject.Find("mBack").renderer.enabled=true;//Back showing
								GameObject.Find("mRestart").renderer.enabled=true;//Restart showing
								GameObject.Find("mExit").renderer.enabled=true;//Exit showing
								Time.timeScale=0;
								GameObject.Find("_Fade").renderer.enabled=true;
								Screen.showCursor=true;//Cursor show
								GameState="pause";
								break;
				}
			}
		}
		
		// Settings from the pause menu are applied only while paused. This branch recomputes every
		// scaling factor for the new window mode and writes the flag as 0 or 1 at byte offset 2 of
		// options.txt.
		if ((FullScreen!=FullScreenTMP)&&(GameState=="pause"))
		{
			Screen.SetResolution(Screen.width,Screen.height,FullScreen,0);
			KoeffW=Screen.width/1024.0f;//koeff of width of window (x)
			KoeffH=Screen.height/768.0f;//koeff of height of window (y)
			Koren=Mathf.Sqrt(KoeffH/KoeffW);
			KorenDbl=Mathf.Sqrt(Koren);
			KorenTrpl=Mathf.Sqrt(KorenDbl);
			KorenQuad=Mathf.Sqrt(KorenTrpl);
			FullScreenTMP=FullScreen;
			
			// OpenOrCreate keeps the other bytes, so each setting overwrites only its own offset.
			FileStream options=new FileStream("options.txt",FileMode.OpenOrCreate,FileAccess.ReadWrite);
			options.Seek(2,SeekOrigin.Begin);
			if (FullScreenTMP==false){options.WriteByte(0);}
			if (FullScreenTMP==true){options.WriteByte(1);}
			options.Close();
		}
		
		// Applies a changed sound volume to the _Sound source and the global value, then stores it
		// as a whole percent at byte 0; for example, 0.35 is written as 35.
		if ((SoundVolumeTMP!=SoundVolume)&&(GameState=="pause"))
		{
			GameObject.Find("_Sound").GetComponent<AudioSource>().volume=SoundVolume;//is equal
			SoundVolumeTMP=SoundVolume;
			Global.SoundVolume=SoundVolume;
			
			FileStream options=new FileStream("options.txt",FileMode.OpenOrCreate,FileAccess.ReadWrite);
			options.Seek(0,SeekOrigin.Begin);
			options.WriteByte(System.Convert.ToByte(SoundVolume*100));
			options.Close();
		}
		
		// Same as the sound branch but for music, stored at byte 1 and applied to the main
		// camera's audio source.
		if ((MusicVolumeTMP!=MusicVolume)&&(GameState=="pause"))
		{
			Camera.mainCamera.GetComponent<AudioSource>().volume=MusicVolume;//is equal
			MusicVolumeTMP=MusicVolume;
			Global.MusicVolume=MusicVolume;
			FileStream options=new FileStream("options.txt",FileMode.OpenOrCreate,FileAccess.ReadWrite);
			options.Seek(1,SeekOrigin.Begin);
			options.WriteByte(System.Convert.ToByte(MusicVolume*100));
			options.Close();
		}
		
		// Resume path for the pause menu's back item: it hides the menu and the fade and restores
		// normal speed, but leaves the cursor for the play branch to hide on the next frame.
		if (GameState=="_Back")
		{
				GameObject.Find("mPause").renderer.enabled=false;//Pause hiding
				GameObject.Find("mBack").renderer.enabled=false;//Back hiding
				GameObject.Find("mRestart").renderer.enabled=false;//Restart hiding
				GameObject.Find("mExit").renderer.enabled=false;//Exit hiding
				
				Time.timeScale=1;
				GameObject.Find("_Fade").renderer.enabled=false;
				GameState="play";
		}
		
		//win	
		
		if (GameState=="win_2sec") //win menu activation
		{
			
			timerG+=Time.deltaTime;
			if (timerG>TimeToSee) 
			{
				Time.timeScale=1.0f;
				timerG=0.0f;
				GameState="_pre1_wingame";
			}
		}
		
		// Runs for a single frame. It shows the end menu with every item greyed out and disabled,
		// captures the result values and freezes the player, then moves straight on to the tally.
		if (GameState=="_pre1_wingame") //preparation for win menu
		{
			StateSelected="win";
			
			GameObject.Find("mScore").renderer.enabled=true;
			GameObject.Find("mNext2").renderer.enabled=true;
			GameObject.Find("mRestart2").renderer.enabled=true;
			GameObject.Find("mExit2").renderer.enabled=true;
			
			GameObject.Find("mNext2").GetComponent<SelectPauseScript>().enabled=false;
			GameObject.Find("mNext2").GetComponent<SelectPauseScript>().renderer.material.color=new Color(0.5f, 0.5f, 0.5f, 1.0f);;
			GameObject.Find("mRestart2").GetComponent<SelectPauseScript>().enabled=false;
			GameObject.Find("mRestart2").GetComponent<SelectPauseScript>().renderer.material.color=new Color(0.5f, 0.5f, 0.5f, 1.0f);;
			
			GameObject.Find("mExit2").GetComponent<SelectPauseScript>().enabled=false;
			GameObject.Find("mExit2").GetComponent<SelectPauseScript>().renderer.material.color=new Color(0.5f, 0.5f, 0.5f, 1.0f);;
			//zero data
			TotalTimeScore2=0;
			TotalScoreScore2=0;
			TotalBonusScore2=0;
			
			TotalScoreScore=GameObject.Find("WhiluZ").GetComponent<GG_rotation>().Score;
			// Turns MapTimeLimit into the start value minus the remaining timer. For example, 120
			// at load and 45 left gives 75, the time that gets compared with saved records.
			MapTimeLimit=MapTimeLimit-System.Convert.ToInt16(GameObject.Find("WhiluZ").GetComponent<GG_rotation>().MapTimer);
			TotalTimeScore=System.Convert.ToInt16(GameObject.Find("WhiluZ").GetComponent<GG_rotation>().MapTimer);
			TotalBonusScore=GameObject.Find("WhiluZ").GetComponent<GG_rotation>().DopBonuses;
			GameObject.Find("_Fade").renderer.enabled=true;
			
			
			Screen.showCursor=true;
			GameObject p=GameObject.Find("WhiluZ");
			// Stops all motion, turns gravity off and offsets the capsule collider 1000 units
			// along local z, away from the body's own position.
			p.rigidbody.velocity=new Vector3(0,0,0);
			p.rigidbody.angularVelocity=new Vector3(0,0,0);
			p.rigidbody.useGravity=false;
			p.GetComponent<CapsuleCollider>().center=new Vector3(0,0,1000);
			GameState="_pre2_wingame";
		}
		
		// Animated tally. About every 0.01 seconds each unfinished counter takes one step: score
		// by 20 (adding 20 to the total), time by 1 (adding 50), bonus by 1 (adding 1000).
		if (GameState=="_pre2_wingame")
		{
			GameObject p=GameObject.Find("WhiluZ");
			p.rigidbody.velocity=new Vector3(0,0,0);
			p.rigidbody.angularVelocity=new Vector3(0,0,0);
			p.GetComponent<CapsuleCollider>().center=new Vector3(0,0,1000);
			
			
			timerG+=Time.deltaTime;
			
			if (timerG>0.01)
			{
				// Because score moves in steps of 20, a score of 50 tallies as 20, 40, 60, so 60
				// points go into TotalScore.
				if (TotalScoreScore2<TotalScoreScore){TotalScoreScore2+=20;TotalScore+=20;}
				if (TotalTimeScore2<TotalTimeScore){TotalTimeScore2+=1;TotalScore+=50;}
				if (TotalBonusScore2<TotalBonusScore){TotalBonusScore2+=1;TotalScore+=1000;}
				timerG=0.0f;	
			}
			
			// Once all three counters reach their targets, the menu items are unlocked in the
			// wingame state.
			if ((TotalScoreScore2>=TotalScoreScore)&&(TotalTimeScore2>=TotalTimeScore)&&(TotalBonusScore2>=TotalBonusScore))
			{
				Time.timeScale=1.0f;
				timerG=0.0f;
				GameState="wingame";
			}
		}
		//end of win menu
		//gameover
		if (GameState=="gameover1")
		{
			Camera.mainCamera.GetComponent<Camera_follow_script>().enabled=false;
			if (Camera.mainCamera.GetComponent<AudioSource>().volume>0.0f)
			{
				Camera.mainCamera.GetComponent<AudioSource>().volume=Camera.mainCamera.GetComponent<AudioSource>().volume-Time.deltaTime*0.5f;	
			}
			
			timerG+=Time.deltaTime;
	
			if (timerG>1.0f)
			{
				StateSelected="loose";
			
				GameObject.Find("mScore").renderer.enabled=true;
				GameObject.Find("mNext2").renderer.enabled=true;
				GameObject.Find("mRestart2").renderer.enabled=true;
				GameObject.Find("mExit2").renderer.enabled=true;
				
				GameObject.Find("mNext2").GetComponent<SelectPauseScript>().enabled=false;
				GameObject.Find("mNext2").GetComponent<SelectPauseScript>().renderer.material.color=new Color(0.5f, 0.5f, 0.5f, 1.0f);;
				GameObject.Find("mRestart2").GetComponent<SelectPauseScript>().enabled=false;
				GameObject.Find("mRestart2").GetComponent<SelectPauseScript>().renderer.material.color=new Color(0.5f, 0.5f, 0.5f, 1.0f);;
				GameObject.Find("mExit2").GetComponent<SelectPauseScript>().enabled=false;
				GameObject.Find("mExit2").GetComponent<SelectPauseScript>().renderer.material.color=new Color(0.5f, 0.5f, 0.5f, 1.0f);;
				//zero data
				TotalTimeScore2=0;
				TotalScoreScore2=0;
				TotalBonusScore2=0;
			
				TotalScoreScore=GameObject.Find("WhiluZ").GetComponent<GG_rotation>().Score;
				// For a loss, the time counter is the remaining timer itself, not the
				// start-minus-remaining difference used after a win.
				TotalTimeScore=System.Convert.ToInt16(GameObject.Find("WhiluZ").GetComponent<GG_rotation>().MapTimer);
				TotalBonusScore=GameObject.Find("WhiluZ").GetComponent<GG_rotation>().DopBonuses;
			GameObject.Find("_Fade").renderer.enabled=true;
				
				
				Screen.showCursor=true;
				GameObject p=GameObject.Find("WhiluZ");
				p.rigidbody.velocity=new Vector3(0,0,0);
			
				p.rigidbody.useGravity=true;
				p.rigidbody.mass=100.0f;
				Camera.mainCamera.GetComponent<Camera_follow_script>().enabled=false;
				p.GetComponent<CapsuleCollider>().center=new Vector3(0,0,1000);
				GameObject.Find("mNext2").GetComponent<SelectPauseScript>().enabled=false;
				
				GameState="gameover";
				
			}
			
		}
	}//end of update
	
	//**********
	
	void OnGUI() //gui
	{
		Color previewColor;
		
		////-----------------outlevelmenu---------
		
		if (GameState=="start_2sec") //outlevelmenu	
		{
			previewColor=skinMenu.label.normal.textColor;
			
			//suffix
			skinMenu.label.fontSize=System.Convert.ToInt16(60.0f*KoeffH);
			skinMenu.label.alignment=TextAnchor.MiddleCenter;
			skinMenu.label.normal.textColor=LevelColor;
			
			GUI.skin=skinMenu;
			GUI.Label	(new Rect(330*KoeffW/KorenQuad,195*KoeffH,355*KoeffW,50*KoeffH),"LEVEL - "+System.Convert.ToString(Global.level+1));	//suffix
			
			skinMenu.label.alignment=TextAnchor.UpperLeft;
			skinMenu.label.normal.textColor=previewColor;
			
		}//end of outlevelmenu	
		//-------------------------endoutlevelmenu------------
		//other menus
		
//--------------------------------------------------------------		
		if (GameState!="play") 
		{
			Screen.showCursor=true;
			if (Input.GetMouseButtonDown(0))
			{
				audio.PlayOneShot(clickaudio);
			}
			//--options---//
			if (GameState=="options")
			{
				Time.timeScale=0;//Pause
				//---Options---------------------
				GUI.Box (new Rect(Screen.width/2-Screen.width/6,Screen.height/5,Screen.width/3,Screen.height/3), "Options Menu");	//Options
				GUI.Label(new Rect(Screen.width/2-Screen.width/15, Screen.height/5+Screen.height/20*3, Screen.width/3,Screen.height/18),"Game Difficult");
				if (GUI.Button(new Rect(Screen.width/2-Screen.width/10, Screen.height/5+Screen.height/18*5, Screen.width/5,Screen.height/20),"Back"))//back
				{
					if (Input.GetMouseButtonDown(0))
					{
						audio.PlayOneShot(clickaudio);
					}
					
					GameState="instr";
				}
				if (MusicVolume==0.0f)this.audio.enabled=false;
				if (MusicVolume>0.0f)this.audio.enabled=true;
				//---end of options---------------
			}//end options

			// Pause overlay. The scrollbars and toggle write straight into the live setting
			// fields, and Update persists them. The pause menu items are re-enabled on each call.
			if (GameState=="pause")
			{
				
				//---Pause---------------------
				
				//back
				skinMenu.label.fontSize=System.Convert.ToInt16(20.0f*KoeffH);
				skinMenu.toggle.fontSize=System.Convert.ToInt16(20.0f*KoeffH);
				
				GUI.skin=skinMenu;
				
				GUI.Label	(new Rect(320*KoeffW/Koren,195*KoeffH,275*KoeffW,35*KoeffH),"SOUND VOLUME");	//suffix
				// Each scrollbar covers 0 to 1 with a thumb size of 0.05.
				SoundVolume= GUI.HorizontalScrollbar (new Rect(510*KoeffW*KorenQuad,200*KoeffH , 175*KoeffW*KorenDbl*KorenTrpl, 30*KoeffH),SoundVolume,0.05f,0,1f);//sound volume
				
				GUI.Label	(new Rect(320*KoeffW/Koren,235*KoeffH,275*KoeffW,35*KoeffH),"MUSIC VOLUME");	//suffix
				MusicVolume= GUI.HorizontalScrollbar (new Rect(510*KoeffW*KorenQuad,240*KoeffH , 175*KoeffW*KorenDbl*KorenTrpl, 30*KoeffH),MusicVolume,0.05f,0,1f);//sound volume
				
				FullScreen= GUI.Toggle	(new Rect(465*KoeffW/KorenQuad,280*KoeffH,250*KoeffW*KorenDbl*KorenTrpl,35*KoeffH),FullScreen,"FULLSCREEN");	//suffix
				
				GameObject.Find("mBack").GetComponent<SelectPauseScript>().enabled=true;	//Back
				GameObject.Find("mExit").GetComponent<SelectPauseScript>().enabled=true;	//Exit
				GameObject.Find("mRestart").GetComponent<SelectPauseScript>().enabled=true;	//Restart
				//---end of pause---------------
			}
			// Restart confirmation from the pause menu. YES restores normal speed, saves both
			// volumes to bytes 0 and 1, and reloads the current scene. NO goes back to pause.
			if (GameState=="_Restart")
			{
				skinMenu.label.fontSize=System.Convert.ToInt16(20.0f*KoeffH);
				skinMenu.button.fontSize=System.Convert.ToInt16(20.0f*KoeffH);
				GUI.skin=skinMenu;
				GUI.Label	(new Rect(415*KoeffW/KorenDbl,190*KoeffH,230*KoeffW*KorenTrpl,40*KoeffH),"RESTART LEVEL ?");	//suffix
				
				if (GUI.Button(new Rect(385*KoeffW/KorenQuad, 270*KoeffH, 70*KoeffW*KorenTrpl, 40*KoeffH),"YES"))//yes
				{
					Time.timeScale=1.0f;
					if (Input.GetMouseButtonDown(0))
					{
						audio.PlayOneShot(clickaudio);
					}
					FileStream options=new FileStream("options.txt",FileMode.OpenOrCreate,FileAccess.ReadWrite);
					options.Seek(0,SeekOrigin.Begin);
					options.WriteByte(System.Convert.ToByte(SoundVolume*100));
					options.Seek(1,SeekOrigin.Begin);
					options.WriteByte(System.Convert.ToByte(MusicVolume*100));
					options.Close();
					Application.LoadLevel(Application.loadedLevel);
				}//yes
				
				if (GUI.Button(new Rect(565*KoeffW, 270*KoeffH, 70*KoeffW*KorenTrpl, 40*KoeffH),"NO"))//no
				{
					if (Input.GetMouseButtonDown(0))
					{
						audio.PlayOneShot(clickaudio);
					}
					GameState="pause";
				}//no
				
			}
			// Same confirmation layout as _Restart, but YES loads the mainmenu scene instead.
			if (GameState=="_MainMenu")
			{
				skinMenu.label.fontSize=System.Convert.ToInt16(20.0f*KoeffH);
				skinMenu.button.fontSize=System.Convert.ToInt16(20.0f*KoeffH);
				GUI.skin=skinMenu;
				GUI.Label	(new Rect(400*KoeffW/KorenDbl,190*KoeffH,240*KoeffW*KorenTrpl,40*KoeffH),"EXIT TO MAIN MENU ?");	//suffix
				
				if (GUI.Button(new Rect(385*KoeffW/KorenQuad, 270*KoeffH, 70*KoeffW*KorenTrpl, 40*KoeffH),"YES"))//yes
				{
					Time.timeScale=1.0f;
					if (Input.GetMouseButtonDown(0))
					{
						audio.PlayOneShot(clickaudio);
					}
					FileStream options=new FileStream("options.txt",FileMode.OpenOrCreate,FileAccess.ReadWrite);
					options.Seek(0,SeekOrigin.Begin);
					options.WriteByte(System.Convert.ToByte(SoundVolume*100));
					options.Seek(1,SeekOrigin.Begin);
					options.WriteByte(System.Convert.ToByte(MusicVolume*100));
					options.Close();
					Application.LoadLevel("mainmenu");
				}//yes
				
				if (GUI.Button(new Rect(565*KoeffW, 270*KoeffH, 70*KoeffW*KorenTrpl, 40*KoeffH),"NO"))//no
				{
					if (Input.GetMouseButtonDown(0))
					{
						audio.PlayOneShot(clickaudio);
					}
					GameState="pause";
				}//no
				
			}
			// Restart confirmation from the end-of-level menu. NO uses StateSelected to return to
			// the win or game-over screen and clears it to none. If StateSelected is neither
			// value, the state stays as it is.
			if (GameState=="_Restart2")
			{
				skinMenu.label.fontSize=System.Convert.ToInt16(22.0f*KoeffH);
				skinMenu.button.fontSize=System.Convert.ToInt16(20.0f*KoeffH);
				GUI.skin=skinMenu;
				GUI.Label	(new Rect(415*KoeffW/KorenDbl,190*KoeffH,230*KoeffW*KorenTrpl,40*KoeffH),"RESTART LEVEL ?");	//suffix
				
				if (GUI.Button(new Rect(400*KoeffW/KorenQuad, 270*KoeffH, 70*KoeffW*KorenTrpl, 40*KoeffH),"YES"))//yes
				{
					Time.timeScale=1.0f;
					if (Input.GetMouseButtonDown(0))
					{
						audio.PlayOneShot(clickaudio);
					}
					FileStream options=new FileStream("options.txt",FileMode.OpenOrCreate,FileAccess.ReadWrite);
					options.Seek(0,SeekOrigin.Begin);
					options.WriteByte(System.Convert.ToByte(SoundVolume*100));
					options.Seek(1,SeekOrigin.Begin);
					options.WriteByte(System.Convert.ToByte(MusicVolume*100));
					options.Close();
					Application.LoadLevel(Application.loadedLevel);
				}//yes
				
				if (GUI.Button(new Rect(550*KoeffW, 270*KoeffH, 70*KoeffW*KorenTrpl, 40*KoeffH),"NO"))//no
				{
					if (Input.GetMouseButtonDown(0))
					{
						audio.PlayOneShot(clickaudio);
					}
					if (StateSelected=="loose")
					{
						GameState="gameover";StateSelected="none";
					}
					if (StateSelected=="win")
					{
						GameState="wingame";StateSelected="none";
					}
				}//no
				
			}
			// Main-menu confirmation from the end-of-level menu, with the same NO handling as
			// _Restart2.
			if (GameState=="_MainMenu2")
			{
				skinMenu.label.fontSize=System.Convert.ToInt16(22.0f*KoeffH);
				skinMenu.button.fontSize=System.Convert.ToInt16(20.0f*KoeffH);
				GUI.skin=skinMenu;
				GUI.Label	(new Rect(400*KoeffW/KorenDbl,190*KoeffH,240*KoeffW*KorenTrpl,40*KoeffH),"EXIT TO MAIN MENU ?");	//suffix
				
				if (GUI.Button(new Rect(400*KoeffW/KorenQuad, 270*KoeffH, 70*KoeffW*KorenTrpl, 40*KoeffH),"YES"))//yes
				{
					Time.timeScale=1.0f;
					if (Input.GetMouseButtonDown(0))
					{
						audio.PlayOneShot(clickaudio);
					}
					FileStream options=new FileStream("options.txt",FileMode.OpenOrCreate,FileAccess.ReadWrite);
					options.Seek(0,SeekOrigin.Begin);
					options.WriteByte(System.Convert.ToByte(SoundVolume*100));
					options.Seek(1,SeekOrigin.Begin);
					options.WriteByte(System.Convert.ToByte(MusicVolume*100));
					options.Close();
					Application.LoadLevel("mainmenu");
				}//yes
				
				if (GUI.Button(new Rect(550*KoeffW, 270*KoeffH, 70*KoeffW*KorenTrpl, 40*KoeffH),"NO"))//no
				{
					if (Input.GetMouseButtonDown(0))
					{
						audio.PlayOneShot(clickaudio);
					}
					if (StateSelected=="loose")
					{
						GameState="gameover";StateSelected="none";
					}
					if (StateSelected=="win")
					{
						GameState="wingame";StateSelected="none";
					}
				}//no
				
			}
			// Next-level transition, acting only after a win. Each call fades music down and
			// raises the fade overlay's alpha by 0.15 per second (about 6.7 seconds from 0 to 1).
			// At full alpha it advances Global.level.
			if (GameState=="_Next2") //next level from win
			{
				GameObject.Find("mScore").renderer.enabled=false;
				GameObject.Find("mNext2").renderer.enabled=false;
				GameObject.Find("mRestart2").renderer.enabled=false;
				GameObject.Find("mExit2").renderer.enabled=false;
				GameObject.Find("_Fade").renderer.enabled=true;
				if (StateSelected=="win")
				{
					this.transform.GetComponent<AudioSource>().volume=this.transform.GetComponent<AudioSource>().volume-Time.deltaTime*0.15f;
					
					Color PrevAlpha=GameObject.Find("_Fade").renderer.material.color;
					float alpha=PrevAlpha.a;
					alpha=alpha+Time.deltaTime*0.15f;
					GameObject.Find("_Fade").renderer.material.color=new Color(GameObject.Find("_Fade").renderer.material.color.r,GameObject.Find("_Fade").renderer.material.color.g,GameObject.Find("_Fade").renderer.material.color.b,alpha);
					if (alpha>=1.0f)
					{
						Global.level++;
						GameState="_Next2_1";
					}
				}
				
			}
			// Loads the scene named "level" plus the new index, such as level4, while the index is
			// at most 10; above that it returns to mainmenu.
			if (GameState=="_Next2_1")
			{
					if (Global.level<=10)
					{
						Application.LoadLevel("level"+System.Convert.ToString(Global.level));//level with number is to be loaded
					}
				if (Global.level>10)
				{
					Application.LoadLevel("mainmenu");
				}
			}
			//end of scripts involved with menu
			
			//wingame
			if (GameState=="wingame")
			{
				GameObject.Find("mNext2").GetComponent<SelectPauseScript>().enabled=true;
				GameObject.Find("mNext2").GetComponent<SelectPauseScript>().renderer.material.color=new Color(1.0f, 1.0f, 1.0f, 1.0f);;
				GameObject.Find("mRestart2").GetComponent<SelectPauseScript>().enabled=true;
				GameObject.Find("mRestart2").GetComponent<SelectPauseScript>().renderer.material.color=new Color(1.0f, 1.0f, 1.0f, 1.0f);;
				GameObject.Find("mExit2").GetComponent<SelectPauseScript>().enabled=true;
				GameObject.Find("mExit2").GetComponent<SelectPauseScript>().renderer.material.color=new Color(1.0f, 1.0f, 1.0f, 1.0f);;
				
				HUD_Enabled=false;
				this.transform.GetComponent<Camera_follow_script>().HUD_Verification(false);
				
				Color prew=skinMenu.label.normal.textColor;
				
				skinMenu.label.fontSize=System.Convert.ToInt16(30.0f*KoeffH);
				skinMenu.label.alignment=TextAnchor.LowerRight;
				skinMenu.label.normal.textColor=new Color(1.0f, 1.0f, 0, 1.0f);;
				skinMenu.box.normal.textColor=new Color(0.0f, 1.0f, 1.0f, 1.0f);;
				GUI.skin=skinMenu;
				GUI.Label	(new Rect(330*KoeffW*KorenTrpl*KorenDbl/Koren,140*KoeffH,355*KoeffW,50*KoeffH),"WELL DONE !");	//suffix
				
				skinMenu.label.alignment=TextAnchor.UpperLeft;
				skinMenu.label.normal.textColor=prew;
				skinMenu.label.fontSize=System.Convert.ToInt16(20.0f*KoeffH);
				skinMenu.box.fontSize=System.Convert.ToInt16(20.0f*KoeffH);
				
				GUI.skin=skinMenu;
				GUI.Label	(new Rect(380*KoeffW*KorenTrpl/Koren,205*KoeffH,275*KoeffW,35*KoeffH),"SCORE:");	//suffix
				GUI.Label	(new Rect(495*KoeffW*KorenQuad,205*KoeffH,65*KoeffW*KorenTrpl,30*KoeffH),"  1 x ");	//suffix
				GUI.Box (new Rect(565*KoeffW*KorenTrpl,203*KoeffH,65*KoeffW*KorenTrpl,30*KoeffH), System.Convert.ToString(TotalScoreScore2));
				
				//midsuffix
				GUI.Label	(new Rect(380*KoeffW*KorenTrpl/Koren,245*KoeffH,275*KoeffW,35*KoeffH),"TIME:");	//suffix
				GUI.Label	(new Rect(495*KoeffW*KorenQuad,245*KoeffH,65*KoeffW*KorenTrpl,30*KoeffH),"50 x ");	//suffix
				GUI.Box (new Rect(580*KoeffW*KorenTrpl,243*KoeffH,50*KoeffW*KorenTrpl,30*KoeffH), System.Convert.ToString(TotalTimeScore2));
				
				//suffix
				GUI.Label	(new Rect(380*KoeffW*KorenTrpl/Koren,285*KoeffH,275*KoeffW,35*KoeffH),"BONUS:");	//suffix
				GUI.Label	(new Rect(495*KoeffW*KorenQuad,285*KoeffH,65*KoeffW*KorenTrpl,30*KoeffH),"1000 x ");	//suffix
				GUI.Box (new Rect(570*KoeffW*KorenTrpl,283*KoeffH,60*KoeffW*KorenTrpl,30*KoeffH), System.Convert.ToString(TotalBonusScore2));
				
				//suffix
				GUI.Label	(new Rect(380*KoeffW*KorenTrpl/Koren,355*KoeffH,275*KoeffW,35*KoeffH),"TOTAL SCORE:");	//suffix
				GUI.Box (new Rect(540*KoeffW*KorenTrpl,353*KoeffH,100*KoeffW*KorenTrpl*KorenTrpl,30*KoeffH), System.Convert.ToString(TotalScore));
				
				//verification for records
				if (RecordVerification==false)
				{
					RecordVerificationTime=RecordVerify(Global.level);
					if (Global.MasLevels[Global.level]>MapTimeLimit)WriteProfile();
					
					ScoreTableRecord();
				}
				
				// Shown when RecordVerify found a better time than the one in records.txt.
				if (RecordVerificationTime==true)
				{
					prew=skinMenu.label.normal.textColor;
					skinMenu.label.normal.textColor=new Color(1.0f, 1.0f, 0, 1.0f);;
					skinMenu.label.alignment=TextAnchor.MiddleCenter;
					GUI.skin=skinMenu;
					GUI.Label	(new Rect(376*KoeffW*KorenTrpl*KorenDbl/Koren,315*KoeffH,275*KoeffW,35*KoeffH),"NEW BEST TIME !!!");	//suffix
					skinMenu.label.alignment=TextAnchor.UpperLeft;
					skinMenu.label.normal.textColor=prew;
					GUI.skin=skinMenu;
				}
			}//win
			
			// Draws the same result layout as wingame while the counters are still climbing,
			// without unlocking the menu or checking records.
			if (GameState=="_pre2_wingame")
			{
				HUD_Enabled=false;
				this.transform.GetComponent<Camera_follow_script>().HUD_Verification(false);
				
				Color prew=skinMenu.label.normal.textColor;
				
				skinMenu.label.fontSize=System.Convert.ToInt16(30.0f*KoeffH);
				skinMenu.label.alignment=TextAnchor.LowerRight;
				skinMenu.label.normal.textColor=new Color(1.0f, 1.0f, 0, 1.0f);;
				skinMenu.box.normal.textColor=new Color(0.0f, 1.0f, 1.0f, 1.0f);;
				GUI.skin=skinMenu;
				GUI.Label	(new Rect(330*KoeffW*KorenTrpl*KorenDbl/Koren,140*KoeffH,355*KoeffW,50*KoeffH),"WELL DONE !");	//suffix
				
				skinMenu.label.alignment=TextAnchor.UpperLeft;
				skinMenu.label.normal.textColor=prew;
				skinMenu.label.fontSize=System.Convert.ToInt16(20.0f*KoeffH);
				skinMenu.box.fontSize=System.Convert.ToInt16(20.0f*KoeffH);
				
				GUI.skin=skinMenu;
				GUI.Label	(new Rect(380*KoeffW*KorenTrpl/Koren,205*KoeffH,275*KoeffW,35*KoeffH),"SCORE:");	//suffix
				GUI.Label	(new Rect(495*KoeffW*KorenQuad,205*KoeffH,65*KoeffW*KorenTrpl,30*KoeffH),"  1 x ");	//suffix
				GUI.Box (new Rect(565*KoeffW*KorenTrpl,203*KoeffH,65*KoeffW*KorenTrpl,30*KoeffH), System.Convert.ToString(TotalScoreScore2));
				
				//suffix
				GUI.Label	(new Rect(380*KoeffW*KorenTrpl/Koren,245*KoeffH,275*KoeffW,35*KoeffH),"TIME:");	//suffix
				GUI.Label	(new Rect(495*KoeffW*KorenQuad,245*KoeffH,65*KoeffW*KorenTrpl,30*KoeffH),"50 x ");	//suffix
				GUI.Box (new Rect(580*KoeffW*KorenTrpl,243*KoeffH,50*KoeffW*KorenTrpl,30*KoeffH), System.Convert.ToString(TotalTimeScore2));
				
				//suffix
				GUI.Label	(new Rect(380*KoeffW*KorenTrpl/Koren,285*KoeffH,275*KoeffW,35*KoeffH),"BONUS:");	//suffix
				GUI.Label	(new Rect(495*KoeffW*KorenQuad,285*KoeffH,65*KoeffW*KorenTrpl,30*KoeffH),"1000 x ");	//suffix
				GUI.Box (new Rect(570*KoeffW*KorenTrpl,283*KoeffH,60*KoeffW*KorenTrpl,30*KoeffH), System.Convert.ToString(TotalBonusScore2));
				
				//suffix
				GUI.Label	(new Rect(380*KoeffW*KorenTrpl/Koren,355*KoeffH,275*KoeffW,35*KoeffH),"TOTAL SCORE:");	//suffix
				GUI.Box (new Rect(540*KoeffW*KorenTrpl,353*KoeffH,100*KoeffW*KorenTrpl*KorenTrpl,30*KoeffH), System.Convert.ToString(TotalScore));
			}
			
			//gameover
			if (GameState=="gameover")
			{
				GameObject.Find("mRestart2").GetComponent<SelectPauseScript>().enabled=true;
				GameObject.Find("mRestart2").GetComponent<SelectPauseScript>().renderer.material.color=new Color(1.0f, 1.0f, 1.0f, 1.0f);;
				GameObject.Find("mExit2").GetComponent<SelectPauseScript>().enabled=true;
				GameObject.Find("mExit2").GetComponent<SelectPauseScript>().renderer.material.color=new Color(1.0f, 1.0f, 1.0f, 1.0f);;
				
				Color prew=skinMenu.label.normal.textColor;
				
				skinMenu.label.fontSize=System.Convert.ToInt16(60.0f*KoeffH);
				skinMenu.label.alignment=TextAnchor.LowerRight;
				skinMenu.label.normal.textColor=new Color(1.0f, 0, 0, 1.0f);;
				GUI.skin=skinMenu;
				GUI.Label	(new Rect(415*KoeffW,200*KoeffH,200*KoeffW,130*KoeffH),"GAME OVER");	//suffix
			
				skinMenu.label.alignment=TextAnchor.UpperLeft;
				skinMenu.label.normal.textColor=prew;
			}
			//end of gameover
		}//play
		
		//hud
		
		if (HUD_Enabled==true)
		{
			if ((GameState=="play")||(GameState=="win_2sec")){
		//ingame
			GUI.skin=skinGame;
			skinGame.label.fontSize=System.Convert.ToInt16(13.0f*Mathf.Sqrt(KoeffH));		//13
			skinGame.label.fontStyle=FontStyle.Normal;
			skinGame.label.alignment=TextAnchor.MiddleLeft;
			skinGame.label.normal.textColor=ColHUD;
			
			GUI.Label	(new Rect(HudGUI2_xpos-45,HudGUI2_ypos-50*KoeffH,100*KoeffW*KorenDbl,30*KoeffH),"TIME:");
			GUI.Label	(new Rect(HudGUI2_xpos-45,HudGUI2_ypos,100*KoeffW*KorenDbl,30*KoeffH),"SCORE:");
			
			Color prevBack=GUI.backgroundColor;
			GUI.backgroundColor=ColHUD;
			float time=GOp.GetComponent<GG_rotation>().MapTimer;
			int score=GOp.GetComponent<GG_rotation>().Score;
			
			skinGame.label.fontSize=System.Convert.ToInt16(15.0f*Mathf.Sqrt(KoeffH));
			
			// Remaining time is drawn in one colour at 10 or more and in another below 10, rounded
			// to a whole number.
			if (time>=10.0f){skinGame.label.normal.textColor=new Color(0.0f, 1.0f, 0.5f, 1.0f);}
			if (time< 10.0f){skinGame.label.normal.textColor=new Color(1.0f, 0.0f, 0.37f, 1.0f);}
			
			skinGame.label.fontStyle=FontStyle.Italic;
			skinGame.label.alignment=TextAnchor.MiddleRight;
			
			GUI.Label	(new Rect(HudGUI2_xpos-70*KoeffW,HudGUI2_ypos-26*KoeffH,100*KoeffW*KorenDbl*KorenTrpl,40*KoeffH),System.Convert.ToString(Mathf.Round(time)));
			skinGame.label.normal.textColor=new Color(0.94f, 1.0f, 0.37f, 1.0f);
			GUI.Label	(new Rect(HudGUI2_xpos-70*KoeffW,HudGUI2_ypos+24*KoeffH,100*KoeffW*KorenDbl*KorenTrpl,40*KoeffH),System.Convert.ToString(score));
			
			Color prevtxt=GUI.contentColor;
			GUI.backgroundColor=prevBack;
			GUI.contentColor=prevtxt;
			
		//ingame
			}//play
		}//HUD_Enabled==true
		
	}//end of gui
	
	/// <summary>
	/// Reads records.txt as one name line and one time line per level for Global.NoL levels. If the
	/// saved time for level aNumber is larger than MapTimeLimit, it replaces that entry with the
	/// player's name and time and rewrites the whole file. If the file is absent, it returns false
	/// and writes nothing.
	/// </summary>
	public bool RecordVerify(int aNumber) //verification of record
	{
		
		bool Verification=false;
		int ParseInt;
		
		string ps_value;
		string[,] mas=new string[Global.NoL,2];
		
		string filename="records.txt";
		FileInfo fi = new FileInfo(filename);
		
		if (fi.Exists)
		{
			// Every level's pair is read even though only one is compared, because all pairs are
			// needed to rewrite the file.
			FileStream records=new FileStream("records.txt",FileMode.Open,FileAccess.Read);
			records.Seek(0,SeekOrigin.Begin);
			StreamReader srd=new StreamReader(records);
			
			for (int i=0; i<Global.NoL;++i)
			{
				mas[i,0]=srd.ReadLine();//name
				ps_value=srd.ReadLine();//score
				mas[i,1]=ps_value;
				if (i==aNumber)
				{
					
					// The saved time is parsed as an integer, and a strictly larger value counts
					// as beaten; an equal time is not a new record.
					ParseInt=System.Convert.ToInt32(ps_value);
					if (ParseInt>MapTimeLimit){Verification=true;}
				}
			}
			
			srd.Dispose();
			srd.Close();
			records.Close();
			
			
			if (Verification==true)
			{
				mas[aNumber,0]=Global.name;
			mas[aNumber,1]=System.Convert.ToString(MapTimeLimit);
			// The old file is deleted and recreated, so the rewritten file has exactly NoL name
			// and time pairs.
			fi.Delete();
			
			FileStream recordss=new FileStream("records.txt",FileMode.Create,FileAccess.Write);
			StreamWriter sd=new StreamWriter(recordss);
			for (int i=0; i<Global.NoL;++i)
			{
				sd.WriteLine(mas[i,0]);
				sd.WriteLine(mas[i,1]);
			}
			sd.Dispose();
				sd.Close();
				recordss.Close();
			}//verification==true
		}
		return Verification;
	}//end of record verification
	
	/// <summary>
	/// Updates the binary profile Profiles/&lt;name&gt;.prf, only if it already exists. Its layout
	/// is a count byte, that many bytes, one completed-level byte, then two bytes per level.
	/// </summary>
	public void WriteProfile()
	{
		DirectoryInfo dirInfo = new DirectoryInfo("Profiles");
		string FileName=dirInfo+"/"+Global.name+".prf";
		
		FileInfo fi = new FileInfo(FileName);
		if (fi.Exists)
		{
			FileStream profile=new FileStream(FileName,FileMode.Open, FileAccess.ReadWrite);
			// The first byte gives how many following bytes to skip before the level data.
			int NoGames=profile.ReadByte();
			for (int i=0; i<NoGames; i++)
			{
				profile.ReadByte();
			}
			
			// The completed-level byte is overwritten only when the current level is beyond the
			// stored progress; otherwise it is read past to keep the file position aligned.
			if (Global.level>Global.LevelComplited){profile.WriteByte(System.Convert.ToByte(Global.level));}
			else profile.ReadByte();
			// Skips two bytes for every other level and, at the current level, stores MapTimeLimit
			// high byte first. For example, 300 is written as 1 then 44, and Global.MasLevels gets
			// the same value.
			for (int i=0; i<Global.NoL;++i)
			{
				if (i!=Global.level)
				{
					profile.ReadByte();profile.ReadByte();
				}
				else
				{
					Global.MasLevels[Global.level]=MapTimeLimit;
					profile.WriteByte(System.Convert.ToByte(MapTimeLimit/256));
					profile.WriteByte(System.Convert.ToByte(MapTimeLimit%256));
				}
			}
			profile.Close();
		}
	}//end of writeprofile
	/// <summary>
	/// Keeps a ten-entry name and score table in scores.txt, with the highest score first. It
	/// inserts TotalScore above the first entry it beats, then sets RecordVerification so the
	/// caller does not run it again.
	/// </summary>
	public void ScoreTableRecord()
	{
		int NoLines=10;
		int Temp;
		string[,] NamesTable=new string[2,NoLines];
		bool changes=false;
		
		FileInfo fi = new FileInfo("scores.txt");
		
		if (fi.Exists)
		{
			StreamReader srd=new StreamReader("scores.txt");
			// Reads ten name and score line pairs into the table. If the file is missing, the
			// entries stay null, and Convert.ToInt32 turns a null score into 0.
			while (srd.Peek()!=-1)
			{
				for (int i=0; i<NoLines;++i)
				{
				NamesTable[0,i]=srd.ReadLine();//name
				NamesTable[1,i]=srd.ReadLine();//score
				}
			}
			srd.Dispose();
			srd.Close();
		}//endexistence
		
		// Scans from the bottom up, so num ends at the smallest index whose score is below
		// TotalScore. For scores 500, 400, 300 and a total of 450, num becomes 1.
		int num=NoLines-1;
		for (int i=NoLines-1; i>=0; --i)
		{
			Temp=System.Convert.ToInt32(NamesTable[1,i]);
			if (Temp<TotalScore)
			{
				num=i; changes=true;
			}
		}//endfor	
		
		if (changes==true)
		{
			// Shifts the entries from num onward down one place, dropping the last, then writes
			// the new name and total at num. When num is the last slot, only that slot is
			// replaced.
			if (num!=NoLines-1)
			{
				for (int i=NoLines-1; i>num; --i)
				{
					NamesTable[0,i]=NamesTable[0,i-1];
					NamesTable[1,i]=NamesTable[1,i-1];
				}
				NamesTable[0,num]=Global.name;
				NamesTable[1,num]=System.Convert.ToString(TotalScore);
			}
			else
			{
				NamesTable[0,NoLines-1]=Global.name;
				NamesTable[1,NoLines-1]=System.Convert.ToString(TotalScore);
			}
			
			// The table is rewritten in full only when an entry changed; otherwise scores.txt is
			// left as it was.
			fi.Delete();
			
			FileStream file=new FileStream("scores.txt", FileMode.Create, FileAccess.Write);
			file.Seek(0,SeekOrigin.Begin);
			StreamWriter sw=new StreamWriter(file);
			for (int i=0; i<NoLines;++i)
			{
				sw.WriteLine(NamesTable[0,i]);
				sw.WriteLine(NamesTable[1,i]);
			}
			sw.Dispose();
			sw.Close();
			file.Close();
		}//changes==true
		
		RecordVerification=true;
	
	}//end of recordtable verification
}//end of class
