// The scenes, built in code as the game's scenes would hold them: the names, tags, components, children and
// inspector values that the scripts look up. Art is blank; prefabs are plain objects under an inactive holder.
using UnityEngine;

/// <summary>
/// Builds each scene in code: Register puts the scene list into Engine.levels and maps each scene
/// name to a static builder in Engine.scenes. Each builder makes named objects through Obj and Box,
/// then adds script components and fills their public fields. Every numbered level from level0 to
/// level9 uses the same Level builder. Level first makes an inactive holder of template objects,
/// then the ball, the camera with its pause, end and HUD items, the map groups, and one of each
/// level object, enemy and damage zone. Scripts reach objects by name and tag, so names and tags
/// such as _Map, Player and MainCamera have to stay as they are.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Program checks its scene argument against this array, and Register passes the same array to
	/// Engine.levels, so adding a scene means adding its name here as well as a builder in
	/// Register.
	/// </summary>
	public static readonly string[] Levels = {
		"intro", "start", "mainmenu", "level0", "level1", "level2", "level3", "level4", "level5",
		"level6", "level7", "level8", "level9", "level10" };

	static Texture2D Blank(string name) { return new Texture2D { name = name }; }

	public static void Register()
	{
		Engine.levels = Levels;
		Engine.scenes["intro"] = Intro;
		Engine.scenes["start"] = Start;
		Engine.scenes["mainmenu"] = MainMenu;
		// The loop runs i from 0 through 9 inclusive, so level0 to level9 all get an identical
		// layout; level10 is registered separately below with a different builder.
		for (int i = 0; i <= 9; i++) Engine.scenes["level" + i] = Level;
		// where Next goes after the tenth level
		Engine.scenes["level10"] = ComingSoon;
	}

	static GameObject Obj(string name, float x, float y, float z, GameObject parent = null)
	{
		// The caller's x, y, z is assigned to position after the parent is set, so the given
		// coordinates are not offsets from the parent.
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	// a visible box: renderer and a box collider of the given size
	static GameObject Box(string name, float x, float y, float z, float w, float h, GameObject parent = null, bool trigger = false)
	{
		GameObject o = Obj(name, x, y, z, parent);
		// Width and height go into localScale with depth 1. The stub Collider.Raycast tests the
		// box given by this scale, so w and h are also the size that mouse picking hits.
		o.transform.localScale = new Vector3(w, h, 1);
		o.AddComponent<MeshRenderer>();
		// Zones passed with trigger = true get isTrigger set, for example Lift, LavaSteam,
		// HelpZone, the teleports and DeadLine; every other box is solid.
		o.AddComponent<BoxCollider>().isTrigger = trigger;
		return o;
	}

	static GameObject Camera(float x, float y, float z)
	{
		GameObject cam = Obj("Main Camera", x, y, z);
		// The stub Camera.main returns the first live, active object that has this tag and a
		// Camera, so each scene's camera needs this tag.
		cam.tag = "MainCamera";
		cam.AddComponent<UnityEngine.Camera>();
		cam.AddComponent<AudioSource>();
		return cam;
	}

	static void Intro()
	{
		GameObject cam = Camera(0, 0, -10);
		Box("Video", 0, 0, 0, 8, 6);
		// In the stub, MovieTexture.isPlaying becomes false 4 seconds of game time after Play,
		// because duration is set to 4 here.
		cam.AddComponent<MoviePlay>().MT = new MovieTexture { name = "intro", duration = 4f };
	}

	static void Start()
	{
		GameObject cam = Camera(0, 0, -10);
		Box("Screen", 0, 0, 0, 8, 6);
		cam.AddComponent<Start_Scene>();
	}

	static void ComingSoon()
	{
		// The global:: prefix is needed because the name ComingSoon alone refers to this class's
		// own ComingSoon method.
		Camera(0, 0, -10).AddComponent<global::ComingSoon>().skin = new GUISkin();
	}

	// menu items: in front of the camera at (0,0,1), on the left; see README.md for their screen places
	public static readonly string[] MenuItems = { "_NewGame", "_Continue", "_Options", "_Scores", "_Credits", "_Exit" };

	static void MainMenu()
	{
		GameObject cam = Camera(0, 0, 1);
		cam.AddComponent<ProfilesList>();
		Obj("_Sound", 0, 0, 0).AddComponent<AudioSource>();
		Box("Screen", -50, 0, 10, 8, 6);
		Box("_PreviewLevel", 1, 2, 10, 3, 2);
		GameObject cup = Obj("Cubok", 3, 2, 10);
		cup.AddComponent<MeshRenderer>();
		cup.AddComponent<kubok_rotation>();
		// _FadeCamera starts as black with alpha 0, placed at z 2 between the camera and the menu
		// items.
		Box("_FadeCamera", 0, 0, 2, 20, 20).renderer.material.color = new Color(0, 0, 0, 0);
		for (int i = 0; i < MenuItems.Length; i++)
		{
			// The six items stack down the left side with y = 2.5 - i, giving 2.5, 1.5 and so on
			// down to -2.5. Each item is 0.8 high, which leaves 0.2 gaps between them. With the
			// stub camera at (0,0,1), which maps 10 world units to the screen height, the first
			// item's centre falls at screen (W/2 - 0.3H, 0.75H).
			GameObject item = Box(MenuItems[i], -3, 2.5f - i, 5, 3, 0.8f);
			SelectMenuElement select = item.AddComponent<SelectMenuElement>();
			select.Normal = Blank("normal");
			select.MouseOver = Blank("over");
			select.MouseClick = Blank("click");
		}
		MainMenuScript menu = cam.AddComponent<MainMenuScript>();
		menu.skin = new GUISkin();
		menu.fontLevel = new Font();
		menu.Col = Color.white;
		menu.LevelLock = Blank("lock");
		// Fills 25 entries per array, so MainMenuScript's arrays must hold at least 25 or the
		// indexing throws. Every level gets the same medal times: gold 60, silver 90, bronze 120.
		for (int i = 0; i < 25; i++)
		{
			menu.LevelName[i] = "LEVEL " + (i + 1);
			menu.LevelGoldTime[i] = 60;
			menu.LevelSilverTime[i] = 90;
			menu.LevelBronseTime[i] = 120;
			menu.LevelPreview[i] = Blank("preview" + (i + 1));
		}
	}

	static void Level()
	{
		// _Prefabs holds the template objects that are handed to scripts as prefab fields.
		// Deactivating the holder leaves every template inactive in the hierarchy, and it sits far
		// below the map at y -500.
		GameObject prefabs = Obj("_Prefabs", 0, -500, 0);
		prefabs.SetActive(false);
		GameObject effect = Obj("HitEffect", 0, 0, 0, prefabs);
		GameObject scores = Obj("ScoresEffect", 0, 0, 0, prefabs);
		GameObject splash = Obj("LavaSplash", 0, 0, 0, prefabs);
		GameObject drop = Box("LavaDrop", 0, 0, 0, 0.5f, 0.5f, prefabs);
		drop.AddComponent<AudioSource>();
		// The splash is wired into the drop, and the drop becomes LavaSource's flying prefab
		// further down, so one lava source uses both templates.
		drop.AddComponent<Kaplya_Lava_buh>().EffectPrefabBuh = splash;

		// the ball
		GameObject hamster = Obj("Hamster", 0, 0, 0);
		GameObject ball = Obj("WhiluZ", 0, 0, 0, hamster);
		// The Player tag is on the ball WhiluZ, not on its parent Hamster; Hamster also holds the
		// two aura planes.
		ball.tag = "Player";
		ball.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
		Obj("Aura_plane1", 0, 0, 0, hamster).AddComponent<MeshRenderer>();
		Obj("Aura_plane2", 0, 0, 0, hamster).AddComponent<MeshRenderer>();
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<CapsuleCollider>().radius = 1.92f;
		ball.AddComponent<AudioSource>();
		Obj("Body", 0, 0, 0, ball).AddComponent<MeshRenderer>();
		GameObject magnyts = Obj("Magnyts", 0, 0, 0, ball);
		foreach (string plane in new[] { "Plane1", "Plane5" })
		{
			GameObject p = Obj(plane, 0, 0, 0, magnyts);
			p.AddComponent<TrailRenderer>();
			p.AddComponent<UVscroll>();
			GameObject lightning = Obj("Lightning" + plane, 1000, 1000, 1000, p);
			lightning.AddComponent<LightningEmitter>().enabled = false;
			Obj("Bolt" + plane, 1000, 1000, 1000, lightning);
		}
		foreach (string sphere in new[] { "_SphereL", "_SphereM" })
		{
			GameObject s = Obj(sphere, 0, 0, 0, ball);
			s.AddComponent<MeshRenderer>();
			s.AddComponent<UVscroll>();
		}
		GG_rotation gg = ball.AddComponent<GG_rotation>();
		gg.MapTimer = 100;
		gg.EffectPrefab = effect;
		gg.s_Fall = new AudioClip { name = "fall" };
		gg.s_Transform = new AudioClip { name = "transform" };
		gg.s_HitGround1 = new AudioClip { name = "hit1" };
		gg.s_HitGround2 = new AudioClip { name = "hit2" };
		gg.s_Jump = new AudioClip { name = "jump" };
		Obj("xxx", 0, 0, 0);

		// the camera, with the pause and end items in front of it
		GameObject cam = Camera(0, 6, -20);
		Obj("LIGHT", 0, 10, -10, cam).AddComponent<Light>();
		cam.AddComponent<AnaglyphizerC>();
		cam.AddComponent<SSAOEffect>();
		cam.AddComponent<GlowEffect>();
		cam.AddComponent<Camera_follow_script>().GO = ball;
		GUISkin skin = new GUISkin();
		MainGameScript game = cam.AddComponent<MainGameScript>();
		game.skinMenu = skin;
		game.skinGame = new GUISkin();
		game.LevelName = Blank("levelname");
		game.LevelColor = Color.white;
		game.ColHUD = Color.white;
		Box("mPause", 0, 9, -10, 4, 1, cam);
		Box("mScore", 0, 9, -10, 4, 1, cam);
		string[] items = { "mBack", "mRestart", "mExit", "mNext2", "mRestart2", "mExit2" };
		for (int i = 0; i < items.Length; i++)
		{
			// Column x is -2.5 + 2.5 * (i % 3), giving -2.5, 0 and 2.5. The first three items sit
			// at y 4 and the three end items at y 2.5. For example, mNext2 (i = 3) is placed at
			// (-2.5, 2.5, -10).
			GameObject item = Box(items[i], -2.5f + 2.5f * (i % 3), 6 - (i < 3 ? 2 : 3.5f), -10, 2, 0.8f, cam);
			item.AddComponent<SelectPauseScript>();
		}
		// This second object also has the name mBack, but it uses GUITexture and
		// SelectPauseScriptGUI and stands at (-5, 4, -10).
		GameObject guiBack = Box("mBack", -5, 4, -10, 2, 0.8f, cam);
		guiBack.AddComponent<GUITexture>();
		guiBack.AddComponent<SelectPauseScriptGUI>();

		// the HUD
		Obj("GUI_hud1", 0.1f, 0.9f, 0).AddComponent<GUITexture>();
		// The HUD objects use positions between 0 and 1, as GUITexture and GUIText use viewport
		// coordinates rather than world units.
		Obj("GUI_hud2", 0.85f, 0.9f, 0).AddComponent<GUITexture>();
		GameObject energy = Obj("GUI_Energy", 0.1f, 0.8f, 0);
		energy.AddComponent<GUITexture>();
		HUD_Health_screen hudHealth = energy.AddComponent<HUD_Health_screen>();
		GameObject item0 = Obj("GUI_item", 0.2f, 0.9f, 0);
		item0.AddComponent<GUITexture>();
		item0.AddComponent<GUI_itemScript>().Empty = Blank("empty");
		GameObject timer = Obj("GUI_timer", 0.85f, 0.95f, 0);
		timer.AddComponent<GUIText>();
		timer.AddComponent<Game_Score_Timer>();
		GameObject healthPlane = Box("HUD_Health_plane", -6, 9, -10, 2, 0.5f, cam);
		healthPlane.AddComponent<HUD_GUI_size>();
		Health_screen health = healthPlane.AddComponent<Health_screen>();
		GameObject itemPlane = Box("HUD_Item_plane", 6, 9, -10, 1, 1, cam);
		itemPlane.AddComponent<HUD_GUI_size>();
		itemPlane.AddComponent<Item_script>().Empty = Blank("empty");
		Texture2D[] hearts = new Texture2D[7];
		for (int i = 0; i < 7; i++) hearts[i] = Blank("health" + i);
		// Both health displays get the same seven textures, so HealthN means the same picture on
		// the GUI energy bar and on the camera-attached plane.
		hudHealth.Health0 = health.Health0 = hearts[0]; hudHealth.Health1 = health.Health1 = hearts[1];
		hudHealth.Health2 = health.Health2 = hearts[2]; hudHealth.Health3 = health.Health3 = hearts[3];
		hudHealth.Health4 = health.Health4 = hearts[4]; hudHealth.Health5 = health.Health5 = hearts[5];
		hudHealth.Health6 = health.Health6 = hearts[6];
		Box("Level_name", 0, 7, -10, 6, 1, cam);
		Box("_Fade", 0, 6, -11, 30, 20, cam).renderer.material.color = new Color(0, 0, 0, 0);
		Obj("_Sound", 0, 0, 0).AddComponent<AudioSource>();

		// the map: magnet blocks in "_Map", plain ones in "_Map_no_magnet", a moving platform in "_Transport"
		GameObject map = Obj("_Map", 0, 0, 0);
		Box("Block1", 0, -2.5f, 0, 8, 1, map);
		Box("Block2", 22, -2.5f, 0, 8, 1, map);
		Box("Block3", 40, -2.5f, 0, 8, 1, map);
		Box("Block4", -40, -2.5f, 0, 8, 1, map);
		Box("Block5", 120, -2.5f, 0, 8, 1, map);
		GameObject noMagnet = Obj("_Map_no_magnet", 0, 0, 0);
		Box("Floor1", 10, -2.5f, 0, 8, 1, noMagnet);
		GameObject transport = Obj("_Transport", 0, 0, 0);
		// The platform box is nested Platform1 under Platform under _Transport, and it is tagged
		// _Map, whereas the blocks belong to _Map only as its children.
		Box("Platform1", 80, -2.5f, 0, 4, 1, Obj("Platform", 80, -2.5f, 0, transport)).tag = "_Map";
		GameObject tube = Obj("Tube_001_", 0, 10, 5);
		tube.AddComponent<MeshRenderer>();
		tube.AddComponent<Bur_rotation_Z>();
		// DeadLine is a 1000-wide trigger at y -10 with no parent, so it lies under the whole map,
		// from x -500 to 500.
		Box("DeadLine", 0, -10, 0, 1000, 1, null, true);

		// one of each level object
		GameObject objects = Obj("_Objects", 0, 0, 0);
		Box("Bouncy", 6, -1.5f, 0, 2, 1, objects).AddComponent<Bouncy_script>().Power = 20;
		Lift_Script lift = Box("Lift", 10, 0, 0, 2, 4, objects, true).AddComponent<Lift_Script>();
		lift.Power = 1;
		lift.Destination = Lift_Script.Mode.Left;
		GameObject steam = Box("LavaSteam", 14, 0, 0, 2, 4, objects, true);
		steam.AddComponent<ParticleEmitter>();
		steam.AddComponent<AudioSource>();
		// Damage2 adds its own trigger damage script and a burn clip; the emitter's settings
		// follow it.
		Damage2(steam, 1, scores);
		LavaSteamEmitter steamer = steam.AddComponent<LavaSteamEmitter>();
		steamer.Power = 2;
		steamer.Destination = LavaSteamEmitter.Mode.Up_Right;
		steamer.TimeWork = 1;
		steamer.TimePause = 1;
		GameObject help = Box("HelpZone", 3, 0, 0, 2, 4, objects, true);
		Help_script hint = help.AddComponent<Help_script>();
		hint.text = "SPACE TURNS THE BALL INTO A MAGNET";
		hint.StyleTxt = new GUIStyle();
		Port("TeleportA", 30, 0, objects);
		Port("TeleportB", -30, 0, objects);
		// Both ports must exist before either one can be linked, so the links come after both Port
		// calls. Find works by name, so the names TeleportA and TeleportB must stay unique.
		GameObject.Find("TeleportA").GetComponent<Teleport_script>().TargetPort = GameObject.Find("TeleportB");
		GameObject.Find("TeleportB").GetComponent<Teleport_script>().TargetPort = GameObject.Find("TeleportA");
		DropBlock dropper = Box("DropBlock", 22, 4, 0, 2, 1, objects).AddComponent<DropBlock>();
		dropper.FallByTouch = true;
		dropper.TargetObj = ball;
		dropper.DropEffect = Obj("DropEffect", 0, 0, 0, prefabs);
		dropper.DestroyEffect = Obj("DestroyEffect", 0, 0, 0, prefabs);
		dropper.DestroySound = new AudioClip { name = "crash" };
		DropBlock faller = Box("DropBlockAwake", 24, 8, 0, 2, 1, objects).AddComponent<DropBlock>();
		faller.FallOnAwake = true;
		// This block shares the first block's effect templates and sound. It is set to fall on
		// awake and to be destroyed by its fall, where the first one falls when the ball touches
		// it.
		faller.DestroyByFall = true;
		faller.DestroyEffect = dropper.DestroyEffect;
		faller.DropEffect = dropper.DropEffect;
		faller.DestroySound = dropper.DestroySound;
		Kaplya_Lava lava = Obj("LavaSource", 26, 8, 0, objects).AddComponent<Kaplya_Lava>();
		lava.EffectPrefabFly = drop;
		GameObject magnet = Box("MagnetBlock", 60, 6, 0, 2, 1, objects);
		foreach (string lighting in new[] { "CubeLighting1", "CubeLighting2" })
		{
			GameObject l = Obj(lighting, 60, 6, 0, magnet);
			l.AddComponent<MeshRenderer>();
			l.AddComponent<UVscroll>();
		}
		BlockMagnetOnOff onOff = magnet.AddComponent<BlockMagnetOnOff>();
		onOff.On = true;
		// The magnet block starts switched on, with TimerSet 2.
		onOff.TimerSet = 2;
		GameObject flash = Box("FlashBlock", -6, 4, 0, 2, 1, objects);
		AlphaColorFlash flasher = flash.AddComponent<AlphaColorFlash>();
		flasher.Col1 = new Color(1, 0, 0, 1);
		flasher.Col2 = new Color(0, 0, 1, 1);
		Box("LavaSurface", 0, -6, 0, 20, 1, objects).AddComponent<UVscroll>().Bump = true;
		GameObject brix = Obj("Brix", -8, 6, 0, objects);
		Box("BrixStone", -7, 7, 0, 1, 1, brix).AddComponent<Map_brix_angle>();
		Obj("Propeller", -4, 8, 0, objects).AddComponent<GG_all>();
		Obj("Spark", -4, 8, 0, objects).AddComponent<GG_Trail>().TimeToDie = 30;
		GameObject pig = Obj("Pig", 2, -1, 0, objects);
		pig.AddComponent<Animation>();
		GG_PigAnim pigAnim = pig.AddComponent<GG_PigAnim>();
		pigAnim.GO = ball;
		pigAnim.DeltaX = 2;
		pigAnim.DeltaY = 1;
		GameObject trap = Box("Kamnepad", 34, 4, 0, 4, 4, objects, true);
		trap.AddComponent<Kamnepad>();
		// Two stones are placed under the trap at (33, 8) and (35, 8), each with DestroyOnTime.
		for (int i = 0; i < 2; i++) Box("stone", 33 + 2 * i, 8, 0, 1, 1, trap).AddComponent<DestroyOnTime>();
		GameObject amb = Obj("Ambient", 0, 0, 0, objects);
		amb.AddComponent<AudioSource>();
		amb.AddComponent<AudioStart_script>();

		// enemies, on the left within their reach of the ball
		GameObject crab = Box("Krabplin", -10, -1.5f, 0, 1, 1, objects);
		crab.AddComponent<Animation>();
		crab.AddComponent<AudioSource>();
		crab.AddComponent<Krabplin_script>().Amplitude = 2;
		GameObject zcrab = Box("ZKrabplin", -14, -1.5f, 0, 1, 1, objects);
		zcrab.AddComponent<Animation>();
		zcrab.AddComponent<Z_Krabplin_script>().Amplitude = 2;
		GameObject bat = Box("Bat", -18, 0, 0, 1, 1, objects);
		bat.transform.rotation = Quaternion.Euler(0, 0, 90);
		bat.AddComponent<Animation>();
		bat.AddComponent<Xmovement>().Amplitude = 1;
		GameObject statue = Box("Statue", -22, -1.5f, 0, 1, 2, objects);
		statue.AddComponent<Rigidbody>();
		// This child has the same name, Statue, as its parent box, so a name lookup can match
		// either of them.
		Obj("Statue", -22, -1.5f, 0, statue);
		Obj("FireBreath", -21, -1.5f, 0, statue);
		Statue_script walker = statue.AddComponent<Statue_script>();
		walker.EffectPrefab = Obj("StatueDust", 0, 0, 0, prefabs);
		Box("SpikesWall", -26, 0, 0, 1, 3, objects).AddComponent<Z_move_SpikesWall>();

		// damage, on the right
		Mine_Script mine = Box("Mine", 44, -1.5f, 0, 1, 1, objects).AddComponent<Mine_Script>();
		mine.Damage = 1;
		mine.Sound = new AudioClip { name = "boom" };
		mine.EffectPrefab = Obj("MineBoom", 0, 0, 0, prefabs);
		eDamageOnContact spikes = Box("Spikes", 48, -1.5f, 0, 1, 1, objects).AddComponent<eDamageOnContact>();
		spikes.Damage = 1;
		spikes.HitPlayer = new AudioClip { name = "hit" };
		spikes.ScoresPrefab = scores;
		Damage2(Box("FireZone", 52, 0, 0, 2, 4, objects, true), 2, scores);
		Box("Abyss", 100, -5, 0, 10, 2, objects, true).AddComponent<Die_On_Contact>();
	}

	/// <summary>
	/// Shared setup for timed damage zones: TimePeriodDamage is 1 and the clip is burn. LavaSteam
	/// calls it with damage 1 and FireZone with damage 2, and both pass the ScoresEffect template.
	/// </summary>
	static void Damage2(GameObject zone, int damage, GameObject scores)
	{
		eDamageOnContact2Trigger d = zone.AddComponent<eDamageOnContact2Trigger>();
		d.Damage = damage;
		d.TimePeriodDamage = 1;
		d.ScoresPrefab = scores;
		d.HitPlayer = new AudioClip { name = "burn" };
	}

	/// <summary>
	/// Builds a 2 by 2 trigger at (x, y) with a child spark emitter that starts with emit off.
	/// TargetPort is left unset here, so the caller must link the pair afterwards.
	/// </summary>
	static void Port(string name, float x, float y, GameObject parent)
	{
		GameObject port = Box(name, x, y, 0, 2, 2, parent, true);
		port.AddComponent<CrumpleC>();
		Obj("GG_spartks_teleports", x, y, 0, port).AddComponent<ParticleEmitter>().emit = false;
		Teleport_script teleport = port.AddComponent<Teleport_script>();
		teleport.SoundOn = new AudioClip { name = "teleport on" };
		teleport.SoundOff = new AudioClip { name = "teleport off" };
	}
}
