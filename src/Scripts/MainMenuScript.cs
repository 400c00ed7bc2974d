/*
 * Runs the main menu scene: Start optionally plays a splash screen, builds the profile list, and
 * picks a quality level and a resolution row from the GPU fill rate and the screen's mode list. It
 * then calls _Options to load or create a seven-byte options file. Update advances the splash
 * timer, reapplies volumes and plays a click when fullscreen or a volume changes. OnGUI draws the
 * window named by MenuActive and mirrors it into MenuSelected; when MenuActive is null it draws
 * either the level picker or the fade-out that loads a level scene. The nested classes read the
 * scores.txt and records.txt text files and read or write binary .prf profiles under Profiles;
 * before a level loads, mainPlayer and the chosen settings are copied into Global.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;


////////////////////////////////////////////
public class MainMenuScript : MonoBehaviour {
////////////////////////////////////////////

////////////////////////
//   Общие переменные
////////////////////////

	// Menu Selection Variables
	public string MenuActive, MenuSelected;

	// Skin to use for the Main Menu
	public GUISkin skin;
	/// <summary>
	/// Font that skin.box uses only while the level details panel is drawn in map select; it is put
	/// back to skin.font right after.
	/// </summary>
	public Font fontLevel;

	// language class variables
	private string[] LanguageMatrix = new string[2];

	// Current Values of Volume Sliders
	public float SoundVolume, MusicVolume;
	/// <summary>
	/// Last volumes that produced a click sound; Update compares them with the live slider values
	/// and updates them only on mouse release, so one drag gives one click.
	/// </summary>
	private float SoundVolumeTMP, MusicVolumeTMP;

	// Variables for Options State and Tempory Storage
	public bool FullScreen;
	/// <summary>
	/// Last fullscreen state that produced a click; Start and Update keep it in step with
	/// FullScreen.
	/// </summary>
	private bool FullScreenTMP;
	/// <summary>
	/// DefaultResolution is a row index into ResolutionMatrix (the same order as
	/// Screen.resolutions), not a width. Quality runs 0..5, and the switch blocks map it to
	/// QualityLevel Fastest..Fantastic; it is stored as byte 4 of options.txt.
	/// </summary>
	int DefaultResolution,Quality;
	/// <summary>
	/// Stored as byte 6 of options.txt and handed to Global when a level starts.
	/// </summary>
	private bool Stereo3D;
	/// <summary>
	/// Either "ENG" or "RUS", derived from LanguageCount (byte 5). Every label switch in OnGUI has
	/// only these two cases, so any other value leaves TempString holding its previous text.
	/// </summary>
	private string Language;
	private int LanguageCount;
	
	// Rendering Resolutions
	private int[,] ResolutionMatrix;

	// Koefficients for alloting size and position of GUI depending on resolution
	float KoeffH;
	/// <summary>
	/// Scale of the screen against a 1024x768 layout, recomputed every Update. For example,
	/// 1280x1024 gives KoeffW 1.25 and KoeffH 1.333.
	/// </summary>
	float KoeffW;
	/// <summary>
	/// Scratch string for localized label text, reused by each switch in OnGUI.
	/// </summary>
	private string TempString;
	/// <summary>
	/// When true, the Options window draws a red warning; any window change or resolution step
	/// clears it.
	/// </summary>
	private bool ResolutionTooSmall;
	/// <summary>
	/// Set after CreateProfile refuses a name. The warning shows only while the typed name still
	/// equals UsedName, so editing the field hides it.
	/// </summary>
	private bool NameUsed;
	private string UsedName = string.Empty;
	/// <summary>
	/// Splash stage: "1" while fading in and holding, "2" while fading out, "3" when finished.
	/// </summary>
	private string state = "1";

	/////////////////////////////////////////
	private float timer;
	/// <summary>
	/// Advances by Time.deltaTime times DeltaZastavka, which is 1 only while the splash runs, so
	/// outside the splash it stays at 0.
	/// </summary>
	private float timer2;
	private int DeltaZastavka;
	////////////////////////////////////////
	///          For Profile's listing
	private string ProfileChoosen = "None";
	/// <summary>
	/// File names from Profiles without their extension. It is built only in Start and only when
	/// ProfilesExist returns true, otherwise it stays null.
	/// </summary>
	private List<string> ProfileList;
	
	/// //////////////////////////////////////////
	///     Level's Variables
	private Vector2 scrollViewVector = Vector2.zero;
	
	// Levels
	
	public string[] LevelName = new string[NumberOfLevels];
	/// <summary>
	/// Per-level tables indexed 0..24. They are public so their contents can come from the Unity
	/// inspector; OnGUI copies the chosen index into mainLevel.
	/// </summary>
	public int[] LevelBestTime = new int[NumberOfLevels];
	public int[] LevelGoldTime = new int[NumberOfLevels];
	public int[] LevelSilverTime = new int[NumberOfLevels];
	public int[] LevelBronseTime = new int[NumberOfLevels];
	public Texture2D[] LevelPreview = new Texture2D[NumberOfLevels];
	/// <summary>
	/// -1 means no level chosen yet, and the details panel is drawn only when this is 0 or more.
	/// The value also builds the scene name, so 3 loads "level3".
	/// </summary>
	private int ChoosenLevel = -1;
	/// <summary>
	/// Sizes every per-level array here and in the nested classes. Being const, it can be used in
	/// the field initializers above its own declaration.
	/// </summary>
	private const int NumberOfLevels = 25;


	/// <summary>
	/// Applied to GUI.backgroundColor on every OnGUI call.
	/// </summary>
	public Color Col;
	/// <summary>
	/// Preview texture shown at Start and for levels with index above 9.
	/// </summary>
	public Texture2D LevelLock;
	/// <summary>
	/// Details of the level picked in map select; OnGUI fills the thresholds and ReadLevelInfo
	/// fills the best player and time.
	/// </summary>
	private LevelsInfo mainLevel = new LevelsInfo();


	/// <summary>
	/// Loads scores.txt, which holds alternating name and score lines, into ScoreMatrix. If the
	/// file is missing, it writes ten default pairs and fills the matrix with the same values.
	/// </summary>
	public class ScoreTable
	{
		public int Number = 10;
		/// <summary>
		/// Row 0 holds names and row 1 holds score text, for columns 0..9. Number must match the
		/// second dimension because the read loop and the Scores window iterate to it.
		/// </summary>
		public string[,] ScoreMatrix = new string[2,10];

		public ScoreTable()
		{
			string TempString;

			////////
			FileInfo t = new FileInfo("scores.txt");

			if (t.Exists)
			{
				StreamReader reader = new StreamReader("scores.txt");

				// Each pass reads ten pairs. If more lines remain, the while repeats, so every
				// further group of 20 lines overwrites the previous one. A file shorter than 20
				// lines leaves ReadLine returning null for the remaining slots.
				while(reader.Peek() != -1)
				{
					for (int i = 0;i<Number;i++)
					{
						TempString = reader.ReadLine();
						ScoreMatrix[0,i] = TempString;
						TempString = reader.ReadLine();
						ScoreMatrix[1,i] = TempString;
					}
				}

				reader.Dispose();
				
			}

			// Writes pairs in the same name-then-score order the read loop expects, so the next
			// run reads them back unchanged; closing the writer also closes the FileStream.
			if (!t.Exists)
			{
				FileStream Fsrecords = new FileStream("scores.txt",FileMode.Create,FileAccess.Write);
				StreamWriter writer = new StreamWriter(Fsrecords);

				TempString = "Nova-Q";
				writer.WriteLine(TempString);
				ScoreMatrix[0,0] = TempString;
				TempString = "1000";
				writer.WriteLine(TempString);
				ScoreMatrix[1,0] = TempString;

				TempString = "PilotRW";
				writer.WriteLine(TempString);
				ScoreMatrix[0,1] = TempString;
				TempString = "1000";
				writer.WriteLine(TempString);
				ScoreMatrix[1,1] = TempString;
				
				TempString = "Nova-Q";
				writer.WriteLine(TempString);
				ScoreMatrix[0,2] = TempString;
				TempString = "1000";
				writer.WriteLine(TempString);
				ScoreMatrix[1,2] = TempString;
				
				TempString = "PilotRW";
				writer.WriteLine(TempString);
				ScoreMatrix[0,3] = TempString;
				TempString = "1000";
				writer.WriteLine(TempString);
				ScoreMatrix[1,3] = TempString;
				
				TempString = "Nova-Q";
				writer.WriteLine(TempString);
				ScoreMatrix[0,4] = TempString;
				TempString = "1000";
				writer.WriteLine(TempString);
				ScoreMatrix[1,4] = TempString;
				
				TempString = "PilotRW";
				writer.WriteLine(TempString);
				ScoreMatrix[0,5] = TempString;
				TempString = "1000";
				writer.WriteLine(TempString);
				ScoreMatrix[1,5] = TempString;
				
				TempString = "Nova-Q";
				writer.WriteLine(TempString);
				ScoreMatrix[0,6] = TempString;
				TempString = "1000";
				writer.WriteLine(TempString);
				ScoreMatrix[1,6] = TempString;
				
				TempString = "PilotRW";
				writer.WriteLine(TempString);
				ScoreMatrix[0,7] = TempString;
				TempString = "1000";
				writer.WriteLine(TempString);
				ScoreMatrix[1,7] = TempString;
				
				TempString = "Nova-Q";
				writer.WriteLine(TempString);
				ScoreMatrix[0,8] = TempString;
				TempString = "1000";
				writer.WriteLine(TempString);
				ScoreMatrix[1,8] = TempString;

				
				TempString = "PilotRW";
				writer.WriteLine(TempString);
				ScoreMatrix[0,9] = TempString;
				TempString = "1000";
				writer.WriteLine(TempString);
				ScoreMatrix[1,9] = TempString;

				writer.Close();

			}

		}
	}


	/// <summary>
	/// Defaults of 999 act as placeholders until OnGUI copies in the level's thresholds and
	/// ReadLevelInfo reads its record.
	/// </summary>
	public class LevelsInfo
	{
		public string levelName;
		public string bestPlayer;
		public int bestTime;
		public int goldTime;
		public int silverTime;
		public int bronseTime;
		public Texture2D preview;



		public LevelsInfo()
		{
			this.levelName = "Level";
			this.bestPlayer = "Nova-q";
			this.bestTime = 999;
			this.goldTime = 999;
			this.silverTime = 999;
			this.bronseTime = 999;
			this.preview = null;

		}
		
		
		
		public void ReadLevelInfo(int aNumber)
		{
			///////////////////////////
			/// считывание таблицы рекордов
			string TempString1 = string.Empty;
			string TempString2 = string.Empty;
			string aFileName = "records.txt";
			
			FileInfo t = new FileInfo(aFileName);
			
			if (t.Exists)
			{
				FileStream Fsrecords = new FileStream("records.txt",FileMode.Open,FileAccess.Read);
				
				
				
				Fsrecords.Seek(0,SeekOrigin.Begin);
				
				StreamReader reader = new StreamReader(Fsrecords);
				
				for (int i = 0;i<NumberOfLevels;i++)
				{
					TempString1 = reader.ReadLine();
					TempString2 = reader.ReadLine();
					
					
					if (i == aNumber)
					{
						this.bestPlayer = TempString1;
						this.bestTime = Convert.ToInt16(TempString2);
					}
					
				}
				
				reader.Dispose();
				
				Fsrecords.Close();
				
			}
			
		}
		
		
	}


	/// <summary>
	/// In-memory profile: name, the stored progress value that Continue uses as the starting level,
	/// and one time per level.
	/// </summary>
	public class Player
	{

		public string name;
		public int levelsComplite;
		public int[] MasLevels;
		
		public Player()
		{
			this.name = "player1";
			this.levelsComplite = 1;
			this.MasLevels = new int[NumberOfLevels];
		}

		/// <summary>
		/// Creates Profiles if needed, then writes a binary file: one length byte, the UTF-8 name
		/// bytes, one levelsComplite byte, then two bytes per level. It returns false without
		/// writing when the file exists. The path comes from the name field; OnGUI passes
		/// mainPlayer.name, the same value.
		/// </summary>
		public bool CreateProfile(string aName)
		{
			bool boolProfile = true;
			DirectoryInfo t = new DirectoryInfo("Profiles");
			
			if (!t.Exists)
			{
				t.Create();
			}
			
			// DirectoryInfo converts back to the path it was built from, so this yields
			// "Profiles/<name>.prf".
			string fileName = t+"/"+name+".prf";
			FileInfo p = new FileInfo(fileName);
			if (!p.Exists)
			{
				this.levelsComplite = 1;
				
				FileStream Fsprofile = new FileStream(fileName,FileMode.Create,FileAccess.Write);
				
				byte[] nameBytes = System.Text.Encoding.UTF8.GetBytes(name);
				// A single length byte limits the name to 255 UTF-8 bytes (Convert.ToByte throws
				// above that). The 10-character text field keeps names far below this.
				Fsprofile.WriteByte(Convert.ToByte(nameBytes.Length));
				
				for(int i = 0; i < nameBytes.Length;i++)
				{
					Fsprofile.WriteByte(nameBytes[i]);
				}
				
				Fsprofile.WriteByte(Convert.ToByte(levelsComplite));
				
				// Each level is written high byte first. ReadProfile rebuilds it as byte*256+byte,
				// so 3*256+231 = 999, the same as the value set in memory.
				for (int i = 0; i < MainMenuScript.NumberOfLevels; i++)
				{
					this.MasLevels[i] = 999;
					Fsprofile.WriteByte(3);
					Fsprofile.WriteByte(231);
				}
				Fsprofile.Close();
				boolProfile = true;
			}
			else
			{
				boolProfile = false;
			} 
			
			
			return boolProfile;
			
		}
		
		/// <summary>
		/// Deletes only the file; the caller removes the name from ProfileList itself.
		/// </summary>
		public void DeleteProfile(string aName)
		{
			string fileName = "Profiles/" + aName + ".prf";
			FileInfo fileInf = new FileInfo(fileName);
			if (fileInf.Exists)
			{
				fileInf.Delete();
			}
		}

	}


	// Player's Profiles
	private Player mainPlayer = new Player();
	// Scores Tables
	private ScoreTable score = new ScoreTable();


	/// <summary>
	/// Reads the layout CreateProfile writes, in the same order, into mainPlayer. A missing file
	/// leaves mainPlayer unchanged. ReadByte returns -1 past the end: in the name loop,
	/// Convert.ToByte then throws, and in the level loop a missing pair becomes -1*256 + -1 = -257.
	/// </summary>
	public void ReadProfile(string aName)
	{
		DirectoryInfo t = new DirectoryInfo("Profiles");

		string fileName = t + "/"+aName+".prf";
		FileInfo p = new FileInfo(fileName);
		
		if (p.Exists)
		{
			FileStream Fsprofile = new FileStream(fileName,FileMode.Open,FileAccess.Read);
			
			int ii = Fsprofile.ReadByte();
			// The first byte is the name length; for a 3-byte name, the next three bytes are
			// decoded as UTF-8.
			byte[] g = new byte[ii];
			
			for (int a = 0; a < ii; a++)
			{
				
				g[a] = Convert.ToByte(Fsprofile.ReadByte());
				
			}
			mainPlayer.name = System.Text.Encoding.UTF8.GetString(g);
			
			// Progress byte; the RUN button uses it as the level index to open.
			mainPlayer.levelsComplite = Convert.ToInt16(Fsprofile.ReadByte());
			
			
			
			for (int g2 = 0;g2<NumberOfLevels;g2++)
			{
				mainPlayer.MasLevels[g2] = Fsprofile.ReadByte()*256;
				mainPlayer.MasLevels[g2] +=Fsprofile.ReadByte();
			}
			
			Fsprofile.Close();
		}
	}

	
	/// <summary>
	/// Puts the camera on the menu before Start, which may move it to the splash view.
	/// </summary>
	void Awake ()
	{
		Camera.mainCamera.transform.position = new Vector3(0,0,1);
	}
	
	
	/// <summary>
	/// Order matters here. ResolutionMatrix, DefaultResolution and the fill-rate Quality must exist
	/// before _Options, because _Options indexes ResolutionMatrix with DefaultResolution and uses
	/// Quality to pick the fullscreen default. The TMP copies are taken after loading, so the
	/// loaded values do not trigger clicks.
	/// </summary>
	void Start ()
	{
		// Splash path: the camera moves to x = -50 to view the "Screen" object, which starts
		// transparent and fades to opaque over 2 seconds; Update handles the fade-out.
		if (Global.Zastavka)
		{
			DeltaZastavka = 1;

			GameObject.Find("_PreviewLevel").transform.renderer.enabled = false;
			Camera.mainCamera.transform.position = new Vector3(-50,0,1);
			Camera.mainCamera.backgroundColor = new Color(0,0 ,0,1);

			iTween.FadeTo(GameObject.Find("Screen").gameObject,0,0);

			// Desktop aspect relative to 1.25 (5:4); for example, 1920x1080 gives 1.778/1.25 ≈
			// 1.42, so the splash quad is widened by that factor.
			float koef = Screen.currentResolution.width/(Screen.currentResolution.height*1.0f)/1.25f;
			GameObject g = GameObject.Find("Screen");
			g.transform.localScale = new Vector3(g.transform.localScale.x*koef,g.transform.localScale.y,g.transform.localScale.z);
			

			timer2 = 0;
			
			iTween.FadeTo(GameObject.Find("Screen").gameObject,1,2);
		}

		if (!Global.Zastavka)
		{
			DeltaZastavka = 0;
			timer2 = 0;
			Camera.mainCamera.backgroundColor = new Color(0.192f,0.3f ,0.473f,1);
			GameObject.Find("_PreviewLevel").transform.renderer.enabled = true;

			Camera.mainCamera.transform.position = new Vector3(0,0,1);
		}

		// Whichever branch ran, the preview starts hidden and shows the lock texture, and the
		// trophy is hidden.
		GameObject.Find("_PreviewLevel").transform.renderer.enabled = false ;
		GameObject.Find("_PreviewLevel").transform.renderer.material.SetTexture ("_MainTex",LevelLock);
		GameObject.Find("Cubok").transform.renderer.enabled = false ;


		// Continue is enabled only when profiles exist, and this is also the only case in which
		// ProfileList gets built; otherwise the button is greyed out and disabled.
		if (GetComponent<ProfilesList>().ProfilesExist() == true)
		{
			GameObject.Find("_Continue").GetComponent<SelectMenuElement>().enabled = true;
			GameObject.Find("_Continue").transform.renderer.material.color = new Color(1,1,1,1);

			ProfileList = new List<string>();
			DirectoryInfo t = new DirectoryInfo("Profiles");
			foreach (FileInfo p in t.GetFiles())
			{
				ProfileList.Add(Path.GetFileNameWithoutExtension(p.Name));
			}
		}
		else
		{
			GameObject.Find("_Continue").GetComponent<SelectMenuElement>().enabled = false;
			GameObject.Find("_Continue").transform.renderer.material.color = new Color(0.5f,0.5f,0.5f,1);
		}

		MenuActive = null;
		MenuSelected = null;

		timer = 0;			//неуниверсальный таймер
		
		//вычисление параметров рендера
		Quality = 1;
		
		// Each threshold overrides the previous one, so the highest one passed wins; for example,
		// a fill rate of 2500 gives 3.
		if (SystemInfo.graphicsPixelFillrate >= 1000)
		{
			Quality = 2;
		}
		if (SystemInfo.graphicsPixelFillrate >= 2000)
		{
			Quality = 3;
		}
		if (SystemInfo.graphicsPixelFillrate >= 4000)
		{
			Quality = 4;
		}
		if (SystemInfo.graphicsPixelFillrate >= 9000)
		{
			Quality = 5;
		}
		
		//вычисление текущего разрешения
		
		// populating Resolutions Matrix
		ResolutionMatrix = new int[Screen.resolutions.Length,2];

		// Copies every mode and picks a default row: 800x600 when Quality is below 3, 1024x768 at
		// 3, and the current desktop size above 3. If several rows match, the last one wins. If
		// none matches, the index keeps its earlier value, which is 0 on first load.
		for (int i = 0; i < Screen.resolutions.Length; i++)
		{
			
				
			ResolutionMatrix[i,0] = Screen.resolutions[i].width;
			ResolutionMatrix[i,1] = Screen.resolutions[i].height;
				
				
				
			if (Quality < 3)
			{
				if(ResolutionMatrix[i,0] == 800 & ResolutionMatrix[i,1] == 600 )
				{
					DefaultResolution = i;
				}
			}
				
			if (Quality == 3)
			{
				if(ResolutionMatrix[i,0] == 1024 & ResolutionMatrix[i,1] == 768 )
				{
					DefaultResolution = i;
				}
			}
				
			if (Quality > 3)
			{
				if(Screen.currentResolution.width == ResolutionMatrix[i,0] & Screen.currentResolution.height == ResolutionMatrix[i,1] )
				{
					DefaultResolution = i;
				}
			}


		}
		
		// opening or creation of options file
		_Options();
		
		// creating levels best score table
		GetComponent<ProfilesList>().LevelBestTimeCreate();
		
		FullScreenTMP = FullScreen;
		SoundVolumeTMP = SoundVolume;
		MusicVolumeTMP = MusicVolume;

		GameObject.Find("_Sound").GetComponent<AudioSource>().volume = SoundVolume;
		GetComponent<AudioSource>().volume = MusicVolume;

		// calculating Original resolution
		KoeffW = Screen.width/1024.0f;
		KoeffH = Screen.height/768.0f;
		
		LanguageMatrix[0] = "ENGLISH";
		LanguageMatrix[1] = "РУССКИЙ";
		
		// Scales the 15 px base font with height; for example, KoeffH 1.406 (1080 lines) gives
		// 21.09, which Convert.ToInt16 rounds to 21.
		skin.box.fontSize = Convert.ToInt16(15*KoeffH)	;
		skin.button.fontSize =  Convert.ToInt16(15*KoeffH)	;
		skin.label.fontSize =  Convert.ToInt16(15*KoeffH);
		skin.horizontalSlider.fontSize = Convert.ToInt16(15*KoeffH);
		skin.toggle.fontSize =  Convert.ToInt16(15*KoeffH);	
		
		ResolutionTooSmall = false;
		NameUsed = false;
		UsedName = string.Empty;
		
	}


	/// <summary>
	/// Drives the splash timeline, keeps layout scale and audio volumes current, and plays feedback
	/// clicks for settings changes outside the start fade.
	/// </summary>
	void Update ()
	{
////////////////* начальная заставка *////////////
		timer2 += Time.deltaTime*DeltaZastavka;

		// Three seconds after Start, the fade-out begins, lasting 3 seconds. Three seconds later
		// the splash ends: Global.Zastavka is cleared so a scene reload skips the splash, and the
		// camera returns to the menu.
		if((timer2 >= 3.0f) && (state == "1"))
		{
			iTween.FadeTo(GameObject.Find("Screen").gameObject,0,3);
			state = "2";
			timer2 = 0;
		}
		if((timer2 >= 3.0f) && (state == "2"))
		{
			state = "3";
			Global.Zastavka = false;
			DeltaZastavka = 0;
			DeltaZastavka = 0;
			timer2 = 0;
			
			Camera.mainCamera.backgroundColor = new Color(0.192f,0.3f ,0.473f,1);
			
			Camera.mainCamera.transform.position = new Vector3(0,0,1);

		}

		// Calculation of Resolution Rendering Constant
		// get resolution
		KoeffW = Screen.width/1024.0f;
		KoeffH = Screen.height/768.0f;
		// get sound
		GameObject.Find("_Sound").GetComponent<AudioSource>().volume = SoundVolume;
		// Volumes are reapplied every frame, so slider moves and the music fade during "start" are
		// heard at once.
		GetComponent<AudioSource>().volume = MusicVolume;

		// проверка состояния Full Screen 
		if (FullScreenTMP != FullScreen & MenuSelected != "start")
		{
			// A fullscreen toggle clicks immediately; none of these clicks play while MenuSelected
			// is "start".
			GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
			FullScreenTMP = FullScreen;
		}
		
		// проверка состояния SoundVolume
		if (SoundVolumeTMP != SoundVolume & MenuSelected != "start" )
		{
			// Slider changes click only on mouse release, not on every frame of a drag.
			if(Input.GetMouseButtonUp(0))
			{
				GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
				SoundVolumeTMP = SoundVolume;
			}
		}
		
		// проверка состояния MusicVolume
		if (MusicVolumeTMP != MusicVolume & MenuSelected != "start")
		{
			if(Input.GetMouseButtonUp(0))
			{
				GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
				MusicVolumeTMP = MusicVolume;
			}
		}		

	}
	////////////////////////////////
	/// Настройка опций
	public void _Options()
	{
		//чтение из файла настроек
		FileStream Fsoptions = new FileStream("options.txt",FileMode.OpenOrCreate, FileAccess.ReadWrite);

		// options.txt layout, one byte each: 0 sound %, 1 music %, 2 fullscreen 0/1, 3 resolution
		// row, 4 quality 0..5, 5 language, 6 stereo 0/1. ReadByte returns -1 past the end, which
		// is the cue to use a default and write it at its offset, so a new or short file is filled
		// in order. A stored 80 becomes volume 0.8.
		SoundVolume = Convert.ToSingle(Fsoptions.ReadByte());
		
		if (SoundVolume < 0)
		{
			SoundVolume = 1;
			// Seeking to the fixed offset before writing keeps each value at its slot in the
			// layout.
			Fsoptions.Seek(0,SeekOrigin.Begin);
			Fsoptions.WriteByte(100);
		}
		else
		{
			SoundVolume = SoundVolume / 100;
		}
		GameObject.Find("_Sound").GetComponent<AudioSource>().volume = SoundVolume;
		
		MusicVolume = Convert.ToSingle(Fsoptions.ReadByte());
		
		if (MusicVolume < 0)
		{
			MusicVolume = 0.5F;
			Fsoptions.Seek(1,SeekOrigin.Begin);
			Fsoptions.WriteByte(50);
		}
		else
		{
			MusicVolume = MusicVolume / 100;
		}
		Camera.mainCamera.GetComponent<AudioSource>().volume = MusicVolume;
		// Контроль Fullscreen при загрузке
		
		int i = Fsoptions.ReadByte();	
		
		// A missing byte takes its default from the Quality computed in Start. Values other than 0
		// or 1 leave FullScreen as it was set on the component.
		if (i < 0)
		{
			if (Quality <= 3)
			{
				FullScreen = false;
			}
			if (Quality >= 4)
			{
				FullScreen = true;
			}
			
			Fsoptions.Seek(2,SeekOrigin.Begin);
			if (Quality <= 3)
			{
				Fsoptions.WriteByte(0);
			}
			if (Quality >= 4)
			{
				Fsoptions.WriteByte(1);
			}
			
		}
		
		if (i == 0)
		{
			FullScreen = false;
		}
		if (i == 1)
		{
			FullScreen = true;
		}		
		
		//определение разрешения экрана
		int iii = Fsoptions.ReadByte();
		
		// Missing: apply Start's default row and save it. Index past the mode list: apply the
		// default row windowed, without saving. Valid: adopt the stored row and apply it.
		// SetResolution runs only when size or fullscreen differ from the current state.
		if (iii < 0)
		{
			if (Screen.currentResolution.width != ResolutionMatrix[DefaultResolution,0] | Screen.currentResolution.height != ResolutionMatrix[DefaultResolution,1] | Screen.fullScreen != FullScreen)
			{
				Screen.SetResolution(ResolutionMatrix[DefaultResolution,0],ResolutionMatrix[DefaultResolution,1],FullScreen,0);
				
			}
			
			// writting options to file
			Fsoptions.Seek(3,SeekOrigin.Begin);
			Fsoptions.WriteByte(Convert.ToByte(DefaultResolution));
		}
		
		if (iii >=(Screen.resolutions.Length))
		{
			if (Screen.currentResolution.width != ResolutionMatrix[DefaultResolution,0] | Screen.currentResolution.height != ResolutionMatrix[DefaultResolution,1] | Screen.fullScreen != FullScreen)
			{
				Screen.SetResolution(ResolutionMatrix[DefaultResolution,0],ResolutionMatrix[DefaultResolution,1],false,0);
			}			
		}
		
		if (iii < (Screen.resolutions.Length) & iii >= 0)
		{
			DefaultResolution = iii;
			
			if (Screen.currentResolution.width != ResolutionMatrix[iii,0] | Screen.currentResolution.height != ResolutionMatrix[iii,1] | Screen.fullScreen != FullScreen)
			{
				Screen.SetResolution(ResolutionMatrix[iii,0],ResolutionMatrix[iii,1],FullScreen,0);
				
			}
		}		
		
		
		
		
		// Контроль качества при загрузке
		
		Quality = Fsoptions.ReadByte();
		
		// The stored quality replaces Start's estimate. If it is missing, it is re-estimated from
		// fill rate, applied, and saved along with a texture limit. Stored values above 5 match no
		// case and leave QualitySettings as they are.
		if (Quality < 0)
		{
			Quality = 1;
			
			if (SystemInfo.graphicsPixelFillrate >= 1000)
			{
				Quality = 2;
			}
			if (SystemInfo.graphicsPixelFillrate >= 2000)
			{
				Quality = 3;
			}
			if (SystemInfo.graphicsPixelFillrate >= 4000)
			{
				Quality = 4;
			}
			if (SystemInfo.graphicsPixelFillrate >= 9000)
			{
				Quality = 5;
			}
			
			switch (Quality)
			{
			case (0):
				QualitySettings.currentLevel = QualityLevel.Fastest;
				break;
			case (1):
				QualitySettings.currentLevel = QualityLevel.Fast;
				break;
			case (2):
				QualitySettings.currentLevel = QualityLevel.Simple;
				break;	
			case (3):
				QualitySettings.currentLevel = QualityLevel.Good;
				break;	
			case (4):
				QualitySettings.currentLevel = QualityLevel.Beautiful;
				break;	
			case (5):
				QualitySettings.currentLevel = QualityLevel.Fantastic;
				break;	
			}
			
			// Texture limit by shader model: 0 at 30 or more, 1 from 20 to 29, 2 below 20. Each
			// later check overrides, so 15 ends at 2.
			if (SystemInfo.graphicsShaderLevel >= 30)
			{
				QualitySettings.masterTextureLimit = 0;
			}
			if (SystemInfo.graphicsShaderLevel < 30)
			{
				QualitySettings.masterTextureLimit = 1;
			}
			if (SystemInfo.graphicsShaderLevel < 20)
			{
				QualitySettings.masterTextureLimit = 2;
			}	
			
			Fsoptions.Seek(4,SeekOrigin.Begin);
			Fsoptions.WriteByte(Convert.ToByte(Quality));
		}
		else
		{
			switch (Quality)
			{
			case (0):
				QualitySettings.currentLevel = QualityLevel.Fastest;
				break;
			case (1):
				QualitySettings.currentLevel = QualityLevel.Fast;
				break;
			case (2):
				QualitySettings.currentLevel = QualityLevel.Simple;
				break;	
			case (3):
				QualitySettings.currentLevel = QualityLevel.Good;
				break;	
			case (4):
				QualitySettings.currentLevel = QualityLevel.Beautiful;
				break;	
			case (5):
				QualitySettings.currentLevel = QualityLevel.Fantastic;
				break;	
			}		
		}
		
		
		// определение языка
		LanguageCount = Fsoptions.ReadByte();
		// 0 selects English and 1 selects Russian. A missing byte writes 0. Other values leave
		// Language unset, so label switches keep old text.
		if (LanguageCount < 0)
		{
			Language = "ENG";
			LanguageCount = 0;
			Fsoptions.Seek(5,SeekOrigin.Begin);
			Fsoptions.WriteByte(0);
		}
		else
		{
			switch (LanguageCount)
			{
			case (0):
				Language = "ENG";
				break;
			case (1):
				Language = "RUS";
				break;
			}	
		}
		
		
		// 3D строение
		int stereo = Fsoptions.ReadByte();
		
		// A missing byte writes 0 and leaves Stereo3D at its default of false.
		if (stereo < 0)
		{
			Fsoptions.Seek(6,SeekOrigin.Begin);
			Fsoptions.WriteByte(0);
		}
		else
		{
			if (stereo == 0)
			{
				Stereo3D = false;
			}
			
			if (stereo == 1)
			{
				Stereo3D = true;
			}		
			
		}
		
		Fsoptions.Close();
	}
	


	// Construction of Menu GUI
	void OnGUI ()
	{

		// OnGUI runs several times per frame; font sizes are reset on each call because branches
		// below change them temporarily.
		GUI.skin = skin;
		
		skin.box.fontSize =  Convert.ToInt16(15*KoeffH)	;
		skin.button.fontSize =  Convert.ToInt16(15*KoeffH)	;
		skin.label.fontSize =  Convert.ToInt16(15*KoeffH);
		skin.horizontalSlider.fontSize = Convert.ToInt16(15*KoeffH);
		skin.toggle.fontSize =  Convert.ToInt16(15*KoeffH);
		GUI.backgroundColor = Col;

		// Successive square roots of the height/width scale ratio. At 1920x1080: 1.406/1.875 =
		// 0.75, giving 0.866, 0.931, 0.965 and 0.982. Multiplying x positions by these pulls wide
		// screens' layouts below KoeffW alone.
		float KoeffWH = Mathf.Sqrt(KoeffH/KoeffW);
		float KoeffWH2 = Mathf.Sqrt(KoeffWH);
		float KoeffWH3 = Mathf.Sqrt(KoeffWH2);
		float KoeffWH4 = Mathf.Sqrt(KoeffWH3);

		// A non-null MenuActive picks a window to draw. Buttons here set it to null to hand
		// control to the else branch below.
		if (MenuActive != null)		// When Windows are Disabled
		{	
			
			// Leaving the Continue window drops any profile chosen there.
			if (MenuActive != "_Continue")
			{
				ProfileChoosen = "None";
			}
			
			if (MenuSelected == "_map_select")
			{
				GameObject.Find("_PreviewLevel").transform.renderer.enabled = false;
			}
			
			if (MenuActive == "_NewGame")	// When NewGame Widow is returned
			{
				MenuSelected = "_NewGame";
				ResolutionTooSmall = false;
				
				skin.label.alignment = TextAnchor.UpperCenter;
				skin.label.normal.textColor = new Color(0,1,0,1);
				skin.label.fontSize = Convert.ToInt16(18*KoeffH);
				GUI.Label(new Rect(420*KoeffW*KoeffWH3*KoeffWH4,200*KoeffH,450*KoeffW*KoeffWH3*KoeffWH4,40*KoeffH),"PLEASE ENTER YOUR NAME");
				skin.label.fontSize = Convert.ToInt16(15*KoeffH);
				skin.label.alignment = TextAnchor.UpperLeft;
				skin.label.normal.textColor = new Color(1,1,1,1);
				
				// The text field caps the name at 10 characters and writes straight into
				// mainPlayer.name.
				mainPlayer.name = GUI.TextField(new Rect(544*KoeffW*KoeffWH3*KoeffWH4,340*KoeffH,205*KoeffW*KoeffWH3*KoeffWH4,35*KoeffH),mainPlayer.name,10);
				
				switch (Language)
				{
				case ("ENG"):
					TempString = "START GAME";
					break;
				case ("RUS"):
					TempString = "СТАРТ ИГРЫ";
					break;
				}	
				
				if(GUI.Button(new Rect(544*KoeffW*KoeffWH3*KoeffWH4,480*KoeffH,205*KoeffW*KoeffWH3*KoeffWH4,50*KoeffH),TempString))
				{
					
					// A false result means a file with that name exists, so the warning state is
					// set. On success, the fade overlay alpha is reset to 0 and the level list
					// opens.
					if (mainPlayer.CreateProfile (mainPlayer.name) == false)
					{
						GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
						NameUsed = true;
						UsedName = mainPlayer.name;
					}
					
					else
					{
						GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
						MenuActive = null;
						GameObject.Find("_FadeCamera").renderer.material.color = new Color(GameObject.Find("_FadeCamera").renderer.material.color.r,GameObject.Find("_FadeCamera").renderer.material.color.g,GameObject.Find("_FadeCamera").renderer.material.color.b,0);
						MenuSelected = "_map_select";
					}
					
				}
				
				if (NameUsed == true & UsedName  == mainPlayer.name)
				{
					skin.label.alignment = TextAnchor.UpperCenter;
					skin.label.normal.textColor = new Color(1,0,0,1);
					GUI.Label(new Rect(420*KoeffW*KoeffWH3*KoeffWH4,410*KoeffH,450*KoeffW*KoeffWH3*KoeffWH4,40*KoeffH),"THIS NAME ALREADY USED !!!");
					skin.label.alignment = TextAnchor.UpperLeft;
					skin.label.normal.textColor = new Color(1,1,1,1);
				}	
				
			}	
			
			// Iterating ProfileList needs it built, which Start does only when profiles exist.
			if (MenuActive == "_Continue") // Отображение меню для выбора профилей
			{
				MenuSelected = "_Continue";
				ResolutionTooSmall = false;
				// шаблон меню для выбора профилей
				GUI.Box(new Rect(530*KoeffW*KoeffWH2/KoeffWH3,142*KoeffH,240*KoeffW*KoeffWH3*KoeffWH2,45*KoeffH),"PROFILES");
				GUI.Box(new Rect(485*KoeffW*KoeffWH2/KoeffWH3,220*KoeffH,320*KoeffW*KoeffWH3*KoeffWH2,270*KoeffH),string.Empty);
				
				// создания окна стил для профиля
				
				skin.scrollView.fontSize = Convert.ToInt16(40*KoeffH);
    			GUILayout.BeginArea(new Rect(510*KoeffW*KoeffWH3*KoeffWH4,240*KoeffH,280*KoeffW*KoeffWH3*KoeffWH4,225*KoeffH),string.Empty);
				scrollViewVector = GUILayout.BeginScrollView(scrollViewVector,false,true);


				for (int i3 = 0; i3 < ProfileList.Count; i3++)
				{
					if (GUILayout.Button(ProfileList[i3],GUILayout.Height(70*KoeffH)))
					{
						GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
						ProfileChoosen = ProfileList[i3];
						mainPlayer.name = ProfileChoosen;
					}	
				}


				GUILayout.EndScrollView();
				GUILayout.EndArea();





				
				// ReadProfile runs on every OnGUI pass while a profile is selected, so mainPlayer
				// always mirrors the chosen file.
				if (ProfileChoosen != "None")
				{
					//////////////////////
					ReadProfile(ProfileChoosen);
					if (GUI.Button(new Rect(460*KoeffW*KoeffWH3,580*KoeffH,140*KoeffW*KoeffWH3*KoeffWH2,40*KoeffH),"Delete"))
					{
						GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
						// Removes the profile from the visible list and from disk, then clears the
						// selection.
						ProfileList.Remove(ProfileChoosen);
						mainPlayer.DeleteProfile(ProfileChoosen);
						ProfileChoosen = "None";
					}
					
					if (GUI.Button(new Rect(690*KoeffW*KoeffWH3,580*KoeffH,140*KoeffW*KoeffWH3*KoeffWH2,40*KoeffH),"RUN !!!"))
					{
						GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
						MenuActive = null;
						GameObject.Find("_FadeCamera").renderer.material.color = new Color(GameObject.Find("_FadeCamera").renderer.material.color.r,GameObject.Find("_FadeCamera").renderer.material.color.g,GameObject.Find("_FadeCamera").renderer.material.color.b,0);
						// Opens map select at the profile's progress level and scrolls in
						// proportion. For example, level 5 at KoeffH 1 gives 2089*5/25 = 417.8.
						// The index must be below 25 for LevelPreview.
						ChoosenLevel = mainPlayer.levelsComplite;
						scrollViewVector = new Vector2(0,2089*KoeffH*(ChoosenLevel/(float)NumberOfLevels));
						GameObject.Find("_PreviewLevel").transform.renderer.material.SetTexture ("_MainTex",LevelPreview [ChoosenLevel]);
						MenuSelected = "_map_select";
					}
					
					skin.button.normal.textColor = new Color(0,1,1,1);
					skin.label.fontSize = Convert.ToInt16(20*KoeffH);
					Color Temp = skin.label.normal.textColor;
					skin.label.normal.textColor = new Color(0,1,0,1);
					skin.label.alignment = TextAnchor.MiddleCenter;
					GUI.Label(new Rect(520*KoeffW*KoeffWH2/KoeffWH3,508*KoeffH,260*KoeffW*KoeffWH3*KoeffWH2,40*KoeffH),ProfileChoosen);
					skin.label.alignment = TextAnchor.UpperLeft;
					skin.label.fontSize = Convert.ToInt16(15*KoeffH);
					skin.label.normal.textColor = Temp;
					skin.button.normal.textColor = new Color(0,1,1,1);
				}
				
			}	
			
			// Quality steps take effect live. Resolution, fullscreen, volumes and stereo are only
			// saved by Apply, and the scene reload then applies them through _Options.
			if (MenuActive == "_Options")	// When Options Window is returned
			{
				MenuSelected = "_Options";
				
				// Resolutions Box
				switch (Language)
				{
				case ("ENG"):
					TempString = "RESOLUTION";
					break;
				case ("RUS"):
					TempString = "РАЗРЕШЕНИЕ";
					break;
				}
				
				GUI.Label(new Rect(380*KoeffW/KoeffWH2,158*KoeffH,200*KoeffW,35*KoeffH),TempString);
				
				// The row index is clamped to 0..Length-1 by the two buttons.
				if(GUI.Button(new Rect(611*KoeffW*KoeffWH2*KoeffWH3,155*KoeffH,40*KoeffW*KoeffWH2*KoeffWH3,30*KoeffH),"<<"))
				{
					GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
					if (DefaultResolution >0)
					{
						DefaultResolution -=1;
					}
					ResolutionTooSmall = false;
				}
				
				if(GUI.Button(new Rect(858*KoeffW*KoeffWH2*KoeffWH3,155*KoeffH,40*KoeffW*KoeffWH2*KoeffWH3,30*KoeffH),">>"))
				{
					GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
					if (DefaultResolution < Screen.resolutions.Length-1)
					{
						DefaultResolution +=1;
					}
					ResolutionTooSmall = false;
				}	
				
				string TMPStr = Convert.ToString(ResolutionMatrix[DefaultResolution,0])+" - "+Convert.ToString(ResolutionMatrix[DefaultResolution,1]);
				GUI.Box(new Rect(665*KoeffW*KoeffWH2*KoeffWH3,155*KoeffH,180*KoeffW*KoeffWH2*KoeffWH3,30*KoeffH),TMPStr);
				
				// Quality Box
				switch (Language)
				{
				case ("ENG"):
					TempString = "QUALITY";
					break;
				case ("RUS"):
					TempString = "КАЧЕСТВО";
					break;
				}
				
				GUI.Label(new Rect(380*KoeffW/KoeffWH2,220*KoeffH,175*KoeffW,35*KoeffH),TempString);
				
				if(GUI.Button(new Rect(611*KoeffW*KoeffWH2*KoeffWH3,217*KoeffH,40*KoeffW*KoeffWH2*KoeffWH3,30*KoeffH),"<<"))
				{
					GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
					if (Quality > 0)
					{
						Quality -=1;
					}
					switch (Quality)
					{
					case (0):
						QualitySettings.currentLevel = QualityLevel.Fastest;
						break;
					case (1):
						QualitySettings.currentLevel = QualityLevel.Fast;
						break;
					case (2):
						QualitySettings.currentLevel = QualityLevel.Simple;
						break;	
					case (3):
						QualitySettings.currentLevel = QualityLevel.Good;
						break;	
					case (4):
						QualitySettings.currentLevel = QualityLevel.Beautiful;
						break;	
					case (5):
						QualitySettings.currentLevel = QualityLevel.Fantastic;
						break;	
					}	
				}
				
				if(GUI.Button(new Rect(858*KoeffW*KoeffWH2*KoeffWH3,217*KoeffH,40*KoeffW*KoeffWH2*KoeffWH3,30*KoeffH),">>"))
				{
					GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
					if (Quality < 5)
					{
						Quality +=1;
					}	
					switch (Quality)
					{
					case (0):
						QualitySettings.currentLevel = QualityLevel.Fastest;
						break;
					case (1):
						QualitySettings.currentLevel = QualityLevel.Fast;
						break;
					case (2):
						QualitySettings.currentLevel = QualityLevel.Simple;
						break;	
					case (3):
						QualitySettings.currentLevel = QualityLevel.Good;
						break;	
					case (4):
						QualitySettings.currentLevel = QualityLevel.Beautiful;
						break;	
					case (5):
						QualitySettings.currentLevel = QualityLevel.Fantastic;
						break;	
					}		
				}	
				
				// The enum's name is shown and translated when Russian is active.
				string TempStr = Convert.ToString(QualitySettings.currentLevel);
				
				
				
				if (Language == "RUS")
				{
					switch (TempStr)
					{
					case ("Fastest"):
							TempStr = "Быстрейшее";
							break;
					case ("Fast"):
							TempStr = "Быстро";
							break;
					case ("Simple"):
							TempStr = "Просто";
							break;
					case ("Good"):
							TempStr = "Хорошо";
							break;
					case ("Beautiful"):
							TempStr = "Красиво";
							break;
					case ("Fantastic"):
							TempStr = "Фантастика";
							break;
					}
				}
				GUI.Box(new Rect(665*KoeffW*KoeffWH2*KoeffWH3,217*KoeffH,180*KoeffW*KoeffWH2*KoeffWH3,30*KoeffH),TempStr);
				
				// Fullscreen Checkbox
				
				switch (Language)
				{
				case ("ENG"):
					TempString = "FULLSCREEN";
					break;
				case ("RUS"):
					TempString = "ПОЛНОЭКРАННЫЙ";
					break;
				}
				FullScreen = GUI.Toggle(new Rect(625*KoeffW*KoeffWH2*KoeffWH3,290*KoeffH,250*KoeffW*KoeffWH2*KoeffWH3,40*KoeffH),FullScreen,TempString);
				
				switch (Language)
				{
				case ("ENG"):
					TempString = "SOUND VOLUME";
					break;
				case ("RUS"):
					TempString = "ГРОМКОСТЬ ЗВУКА";
					break;
				}
				GUI.Label(new Rect(380*KoeffW/KoeffWH2,350*KoeffH,275*KoeffW,35*KoeffH),TempString);
				// Scrollbars work in 0..1 units; Apply stores them as whole percentages.
				SoundVolume = GUI.HorizontalScrollbar(new Rect(643*KoeffW*KoeffWH2*KoeffWH3,355*KoeffH,234*KoeffW*KoeffWH2*KoeffWH3,30*KoeffH),SoundVolume,0.05f,0.00f,1.00f);
				
				switch (Language)
				{
				case ("ENG"):
					TempString = "MUSIC VOLUME";
					break;
				case ("RUS"):
					TempString = "ГРОМКОСТЬ МУЗЫКИ";
					break;
				}
				GUI.Label(new Rect(380*KoeffW/KoeffWH2,400*KoeffH,275*KoeffW,35*KoeffH),TempString);
				MusicVolume = GUI.HorizontalScrollbar(new Rect(643*KoeffW*KoeffWH2*KoeffWH3,405*KoeffH,234*KoeffW*KoeffWH2*KoeffWH3,30*KoeffH),MusicVolume,0.05f,0.00f,1.00f);

switch (Language)
{
case ("ENG"):
	TempString = "3D VISION";
	break;
case ("RUS"):
	TempString = "3D ВИДЕО";
	break;
}
Stereo3D = GUI.Toggle(new Rect(625*KoeffW*KoeffWH2*KoeffWH3,480*KoeffH,250*KoeffW*KoeffWH2*KoeffWH3,40*KoeffH),Stereo3D,TempString);

				
				//save options
				
				switch (Language)
				{
				case ("ENG"):
					TempString = "APPLY & SAVE";
					break;
				case ("RUS"):
					TempString = "ПРИМЕНИТЬ";
					break;
				}
				// Writes all seven bytes at their offsets; for example, SoundVolume 0.73 becomes
				// 73, and booleans become 0 or 1. LanguageCount is written back as loaded. The
				// scene then reloads so Start and _Options read and apply the new file.
				if(GUI.Button(new Rect(529*KoeffW*KoeffWH3,580*KoeffH,240*KoeffW*KoeffWH2*KoeffWH3,40*KoeffH),TempString))
				{
					
					GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
					
					FileStream Fsoptions2 = new FileStream("options.txt",FileMode.OpenOrCreate, FileAccess.ReadWrite);
					
					Fsoptions2.Seek(0,SeekOrigin.Begin);
					Fsoptions2.WriteByte(Convert.ToByte(Mathf.Round(SoundVolume*100)));
					
					Fsoptions2.Seek(1,SeekOrigin.Begin);
					Fsoptions2.WriteByte(Convert.ToByte(Mathf.Round(MusicVolume*100)));
					
					Fsoptions2.Seek(2,SeekOrigin.Begin);
					Fsoptions2.WriteByte(Convert.ToByte(FullScreen));
					
					Fsoptions2.Seek(3,SeekOrigin.Begin);
					Fsoptions2.WriteByte(Convert.ToByte(DefaultResolution));
					
					Fsoptions2.Seek(4,SeekOrigin.Begin);
					Fsoptions2.WriteByte(Convert.ToByte(Quality));
					
					Fsoptions2.Seek(5,SeekOrigin.Begin);
					Fsoptions2.WriteByte(Convert.ToByte(LanguageCount));
					
					Fsoptions2.Seek(6,SeekOrigin.Begin);
					Fsoptions2.WriteByte(Convert.ToByte(Stereo3D));
					
					Fsoptions2.Close();
					
					Application.LoadLevel(Application.loadedLevel);
					
				}
				
				if (ResolutionTooSmall == true)
				{
					skin.label.alignment = TextAnchor.UpperCenter;
					skin.label.normal.textColor = new Color(1,0,0,1);
					GUI.Label(new Rect(417*KoeffW*KoeffWH2*KoeffWH3,480*KoeffH,450*KoeffW*KoeffWH2*KoeffWH3,80*KoeffH),"FULLSCREEN RESOLUTION IS TOO SMALL FOR THIS MODE");
					skin.label.alignment = TextAnchor.UpperLeft;
					skin.label.normal.textColor = new Color(1,1,1,1);
				}
				
			}	
			
			// Ten rows from ScoreMatrix: rank, name and score; buttons serve only as styled labels
			// here.
			if (MenuActive == "_Scores")
			{
				MenuSelected = "_Scores";
				ResolutionTooSmall = false;
				
				GUI.Button(new Rect(530*KoeffW*KoeffWH2/KoeffWH3,142*KoeffH,240*KoeffW*KoeffWH2*KoeffWH3,40*KoeffH),"SCORES TABLE");
				
				for (int i4 = 0; i4 < score.Number;i4++)
				{
					GUI.Button(new Rect(385*KoeffW/KoeffWH2,200*KoeffH+40*KoeffH*i4,40*KoeffW*KoeffWH2*KoeffWH3,30*KoeffH),Convert.ToString(i4+1));
					GUI.Box(new Rect(465*KoeffW/KoeffWH3,200*KoeffH+40*KoeffH*i4,210*KoeffW*KoeffWH2*KoeffWH3,30*KoeffH),Convert.ToString(score.ScoreMatrix[0,i4]));
					GUI.Button(new Rect(780*KoeffW*KoeffWH2*KoeffWH3,200*KoeffH+40*KoeffH*i4,120*KoeffW*KoeffWH2*KoeffWH3,30*KoeffH),Convert.ToString(score.ScoreMatrix[1,i4]));
				}
			}
			
			// Credits page; the box text colour is saved first and restored after drawing.
			if (MenuActive == "_Credits")
			{
				MenuSelected = "_Credits";
				ResolutionTooSmall = false;

				skin.label.alignment = TextAnchor.MiddleCenter;
				Color temp2 = skin.box.normal.textColor;
				skin.box.normal.textColor = new Color(0.20f,0.97f,0.31f,1);
				skin.label.normal.textColor = new Color(1,1,0.25f,1);

				GUI.Box(new Rect(530*KoeffW*KoeffWH2/KoeffWH3,142*KoeffH,240*KoeffW*KoeffWH2*KoeffWH3,40*KoeffH),"GAME DESIGN");
				GUI.Label(new Rect(530*KoeffW*KoeffWH2/KoeffWH3,187*KoeffH,240*KoeffW*KoeffWH2*KoeffWH3,40*KoeffH),"ALEX MORROW");
				GUI.Label(new Rect(515*KoeffW*KoeffWH2/KoeffWH3,222*KoeffH,270*KoeffW*KoeffWH2*KoeffWH3,40*KoeffH),"DANIEL MARSH");

				GUI.Box(new Rect(530*KoeffW*KoeffWH2/KoeffWH3,267*KoeffH,240*KoeffW*KoeffWH2*KoeffWH3,40*KoeffH),"PROGRAMMING");
				GUI.Label(new Rect(515*KoeffW*KoeffWH2/KoeffWH3,307*KoeffH,270*KoeffW*KoeffWH2*KoeffWH3,40*KoeffH),"DANIEL MARSH");

				GUI.Box(new Rect(530*KoeffW*KoeffWH2/KoeffWH3,352*KoeffH,240*KoeffW*KoeffWH2*KoeffWH3,40*KoeffH),"3D DESIGN");
				GUI.Label(new Rect(530*KoeffW*KoeffWH2/KoeffWH3,392*KoeffH,240*KoeffW*KoeffWH2*KoeffWH3,40*KoeffH),"ALEX MORROW");

				GUI.Box(new Rect(530*KoeffW*KoeffWH2/KoeffWH3,432*KoeffH,240*KoeffW*KoeffWH2*KoeffWH3,40*KoeffH),"LEVEL DESIGN");
				GUI.Label(new Rect(515*KoeffW*KoeffWH2/KoeffWH3,472*KoeffH,270*KoeffW*KoeffWH2*KoeffWH3,40*KoeffH),"DANIEL MARSH");

				GUI.Box(new Rect(530*KoeffW*KoeffWH2/KoeffWH3,517*KoeffH,240*KoeffW*KoeffWH2*KoeffWH3,40*KoeffH),"MUSIC & AUDIO");
				GUI.Label(new Rect(530*KoeffW*KoeffWH2/KoeffWH3,557*KoeffH,240*KoeffW*KoeffWH2*KoeffWH3,40*KoeffH),"Tobin");

				skin.box.normal.textColor = temp2;
				skin.label.alignment = TextAnchor.UpperLeft;
				skin.label.normal.textColor = new Color(1,1,1,1);
			}
			
			// Yes quits the application. No clears both menu fields, returning to navigation.
			if (MenuActive == "_Exit")
			{
				MenuSelected = "_Exit";
				ResolutionTooSmall = false;
				
				
				switch (Language)
				{
				case ("ENG"):
					TempString = "ARE YOU SURE  ?";
					break;
				case ("RUS"):
					TempString = "ВЫ УВЕРЕНЫ ?";
					break;
				}
				GUI.Label(new Rect(525*KoeffW,270*KoeffH,280*KoeffW*KoeffWH3,50*KoeffH),TempString);
				switch (Language)
				{
				case ("ENG"):
					TempString = "YES";
					break;
				case ("RUS"):
					TempString = "ДА";
					break;
				}
				
				if(GUI.Button(new Rect(500*KoeffW*KoeffWH3,380*KoeffH,70*KoeffW*KoeffWH3,45*KoeffH),TempString))
				{
					GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
					Application.Quit();
				}
				
				switch (Language)
				{
				case ("ENG"):
					TempString = "NO";
					break;
				case ("RUS"):
					TempString = "НЕТ";
					break;
				}

				if(GUI.Button(new Rect(720*KoeffW*KoeffWH2,380*KoeffH,70*KoeffW*KoeffWH3,45*KoeffH),TempString))
				{
					GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
					MenuActive = null;
					MenuSelected = null;
				}
			}
		}
		
		
		else		// If No Windows Enable, create window navigation GUI
		{
			// Start fade: each call raises the overlay alpha and lowers music by 0.15 per second
			// of deltaTime. Once the overlay is opaque, settings and profile data go into Global,
			// whose music volume is the pre-fade value, and the scene "level"+index loads.
			if (MenuSelected == "start")
			{

				GameObject.Find("Cubok").transform.renderer.enabled = false ;

				timer += Time.deltaTime;
				MusicVolume -= Time.deltaTime*0.15f;

				Color Temp3 = GameObject.Find("_FadeCamera").renderer.material.color;
				float Temp4 = Temp3.a;
				Temp4 +=Time.deltaTime*0.15f;
				GameObject.Find("_FadeCamera").renderer.material.color = new Color(GameObject.Find("_FadeCamera").renderer.material.color.r,GameObject.Find("_FadeCamera").renderer.material.color.g,GameObject.Find("_FadeCamera").renderer.material.color.b,Temp4);
				if (Temp4 >=1)
				{
					Global.SoundVolume = SoundVolume;
					Global.MusicVolume = MusicVolumeTMP;
					Global.Quality = Quality;
					Global.FullScreen = FullScreen;
					Global.name = mainPlayer.name;
					Global.MasLevels =mainPlayer.MasLevels;

					Global.level =  ChoosenLevel;
					Global.LevelComplited = mainPlayer.levelsComplite;
					Global.Stereo3D = Stereo3D;

					Application.LoadLevel("level"+Convert.ToString(ChoosenLevel));
				}
			}

// Map select: indices 0..9 are playable, with a preview, a trophy and a start button. Indices
// 10..24 are greyed, show the lock texture, and get no start button.
if (MenuSelected == "_map_select")
{
	GameObject.Find("_PreviewLevel").transform.renderer.enabled = true;
GUILayout.BeginArea(new Rect(680*KoeffW*KoeffWH2*KoeffWH4,155*KoeffH,200*KoeffW*KoeffWH3*KoeffWH4,409*KoeffH),string.Empty);
scrollViewVector = GUILayout.BeginScrollView(scrollViewVector,false,true);

	// The button text colour is saved so the grey used for locked entries can be undone after each
	// one.
	Color Temp2 = skin.button.normal.textColor;
	
	for (int i = 0; i < NumberOfLevels; i++)
	{

		if (i <= 9)
		{	
		if (GUILayout.Button (LevelName[i],GUILayout.Height(52*KoeffH)))
		{
				
				GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
				ChoosenLevel = i;
				mainLevel.levelName 	= LevelName[ChoosenLevel];	
				mainLevel.goldTime 		= LevelGoldTime[ChoosenLevel];	
				mainLevel.silverTime 	= LevelSilverTime[ChoosenLevel];	
				mainLevel.bronseTime 	= LevelBronseTime[ChoosenLevel];	
				mainLevel.preview 		= LevelPreview[ChoosenLevel];		
				mainLevel.ReadLevelInfo (ChoosenLevel);
				GameObject.Find("_PreviewLevel").transform.renderer.material.SetTexture ("_MainTex",LevelPreview[ChoosenLevel]);
				// The player's stored time for this level. The checks run bronze, then silver,
				// then gold, so the tightest threshold met sets the colour. For example, with gold
				// 30, silver 45 and bronze 60, a time of 40 ends on silver. Times above bronze
				// hide the trophy.
				int Display = mainPlayer.MasLevels[ChoosenLevel];
				if (Display <= mainLevel.bronseTime)
				{
					if (Display <= mainLevel.bronseTime)
					{
						GameObject.Find("Cubok").GetComponent<kubok_rotation>().col = new Color (0.53f,0.40f,0.00f,1);
					}
					
					if(Display <= mainLevel.silverTime)
					{
						GameObject.Find("Cubok").GetComponent<kubok_rotation>().col = new Color (0.80f,0.80f,0.80f,1);
					}
					
					if(Display <= mainLevel.goldTime)
					{
						GameObject.Find("Cubok").GetComponent<kubok_rotation>().col = new Color (1,1,0,1);
					}
					GameObject.Find("Cubok").transform.renderer.enabled = true;
					GameObject.Find("Cubok").GetComponent<MeshRenderer>().enabled = true;
				}
				
				if (Display > mainLevel.bronseTime)
				{
					GameObject.Find("Cubok").transform.renderer.enabled = false ;
					GameObject.Find("Cubok").GetComponent<MeshRenderer>().enabled = false;
				}
				
		}
		}
		else
		{
			skin.button.normal.textColor = new Color(0.5f,0.5f,0.5f,1);
			if (GUILayout.Button (LevelName[i],GUILayout.Height(46*KoeffH)))
			{
				GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
				ChoosenLevel = i;
				mainLevel.levelName 	= LevelName[ChoosenLevel];	
				mainLevel.goldTime 		= LevelGoldTime[ChoosenLevel];	
				mainLevel.silverTime 	= LevelSilverTime[ChoosenLevel];	
				mainLevel.bronseTime 	= LevelBronseTime[ChoosenLevel];	
				mainLevel.preview 		= LevelPreview[ChoosenLevel];		
				mainLevel.ReadLevelInfo (ChoosenLevel);
				GameObject.Find("_PreviewLevel").transform.renderer.material.SetTexture ("_MainTex",LevelLock);
			}
			skin.button.normal.textColor = Temp2;
		}
	}


GUILayout.EndScrollView();
GUILayout.EndArea();	
// The details panel uses a smaller font and fontLevel for boxes, then puts the regular sizes and
// skin font back.
if (ChoosenLevel >=0)
	{
		skin.label.fontSize = Convert.ToInt16(11*KoeffH);
		skin.box.fontSize = Convert.ToInt16(13*KoeffH);
		skin.box.font = fontLevel;
		Color Temp = skin.box.normal.textColor;
		skin.box.normal.textColor = new Color(0,1,0,1);
	GUI.Label(new Rect(375*KoeffW/KoeffWH2,400*KoeffH,175*KoeffW,30*KoeffH),"Best Player:");
	GUI.Box(new Rect(535*KoeffW*KoeffWH3,397*KoeffH,130*KoeffW*KoeffWH2*KoeffWH,25*KoeffH),mainLevel.bestPlayer);
	
	GUI.Label(new Rect(375*KoeffW/KoeffWH2,435*KoeffH,175*KoeffW,30*KoeffH),"Best Time:");
	GUI.Box(new Rect(565*KoeffW*KoeffWH2/KoeffWH4,432*KoeffH,80*KoeffW*KoeffWH2*KoeffWH3,25*KoeffH),Convert.ToString(mainLevel.bestTime));
	skin.box.normal.textColor = Temp;
	
	GUI.Label(new Rect(375*KoeffW/KoeffWH2,470*KoeffH,175*KoeffW,30*KoeffH),"Gold Time:");
	GUI.Box(new Rect(565*KoeffW*KoeffWH2/KoeffWH4,467*KoeffH,80*KoeffW*KoeffWH2*KoeffWH3,25*KoeffH),Convert.ToString(mainLevel.goldTime));
	
	GUI.Label(new Rect(375*KoeffW/KoeffWH2,505*KoeffH,175*KoeffW,30*KoeffH),"Silver Time:");
	GUI.Box(new Rect(565*KoeffW*KoeffWH2/KoeffWH4,502*KoeffH,80*KoeffW*KoeffWH2*KoeffWH3,25*KoeffH),Convert.ToString(mainLevel.silverTime));
	
	GUI.Label(new Rect(375*KoeffW/KoeffWH2,540*KoeffH,175*KoeffW,30*KoeffH),"Bronse Time:");
	GUI.Box(new Rect(565*KoeffW*KoeffWH2/KoeffWH4,537*KoeffH,80*KoeffW*KoeffWH2*KoeffWH3,25*KoeffH),Convert.ToString(mainLevel.bronseTime));
		skin.box.font = skin.font;
		skin.box.fontSize = Convert.ToInt16(15*KoeffH);
		skin.label.fontSize = Convert.ToInt16(15*KoeffH);
		
		// Only levels 0..9 get the start button. Pressing it sets MenuSelected to "start", which
		// the block above handles from the next pass on.
		if (ChoosenLevel <= 9)
		{
			Color Temp1= skin.button.normal.textColor;
			int TempSize = skin.button.fontSize;
			skin.button.fontSize =Convert.ToInt16(16*KoeffH);
			skin.button.normal.textColor = new Color(1,0.7f,0,1);
			
			// The button style is restored both inside the click branch and after it, so the
			// larger orange text never leaks into other buttons.
			if(GUI.Button(new Rect(529*KoeffW*KoeffWH3,590*KoeffH,240*KoeffW*KoeffWH2*KoeffWH3,40*KoeffH),"LET's GO !!!"))
			{
					
				GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
				GameObject.Find("_PreviewLevel").transform.renderer.enabled = false ;
				MenuActive = null;
				GameObject.Find("_FadeCamera").renderer.material.color = new Color(GameObject.Find("_FadeCamera").renderer.material.color.r,GameObject.Find("_FadeCamera").renderer.material.color.g,GameObject.Find("_FadeCamera").renderer.material.color.b,0);
				skin.button.normal.textColor = Temp1;
				skin.button.fontSize = TempSize;
				MenuSelected = "start";
				
			}
			skin.button.fontSize = TempSize;
			skin.button.normal.textColor = Temp1;
			
		}
		
	}

}			
		}
		
		
	}
}
