using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	// the menu items' places on the screen (README.md): 280,192 and 77 pixels apart at 1024x768
	static string Item(int i) { return "click " + (int)(Screen.width / 2 - 0.3f * Screen.height) + " " + (int)(Screen.height * (0.25f + i / 10f)); }
	/// <summary>
	/// Each click is worked out anew from the current Screen size. At 1024x768, Item(2) gives 512 -
	/// 230.4 = 281.6 and 768 * 0.45 = 345.6, which truncate to click 281 345.
	/// </summary>
	static string NewGame { get { return Item(0); } }
	static string Continue { get { return Item(1); } }
	static string Options { get { return Item(2); } }
	static string Scores { get { return Item(3); } }
	static string Credits { get { return Item(4); } }
	static string Exit { get { return Item(5); } }

	void Menu()
	{
		// With Zastavka true, mainmenu opens with its splash and ignores menu clicks, so clearing
		// it first gives a menu ready for input.
		Global.Zastavka = false;
		Start("mainmenu");
	}

	void NewProfile(string name)
	{
		// The field arrives holding text, such as the last name made, so it is erased before the
		// name is typed and 640 505 confirms it.
		Do(NewGame, "click 600 355");
		for (int i = 0; i < 7; i++) Do("key Backspace");
		Do("type " + name, "click 640 505");
	}

	/// <summary>
	/// Gives the middle of a row in the level list: rows start at y 155 and are 52 pixels tall, so
	/// Level(0) = 181 and Level(2) = 155 + 104 + 26 = 285.
	/// </summary>
	static int Level(int index) { return 155 + 52 * index + 26; }

	[Fact]
	public void IntroTakesTheSavedScreenModeAndAnyKeyOpensTheMenu()
	{
		// Written before Start so the intro reads these saved options; the asserts show they give
		// an 800-pixel-wide window that is not full screen.
		File.WriteAllBytes("options.txt", new byte[] { 100, 50, 0, 1, 4, 0, 0 });
		Start("intro");
		Assert.Equal(800, Screen.width);
		Assert.False(Screen.fullScreen);
		Assert.NotEqual(8f, Obj("Video").transform.localScale.x);
		Do("wait 1");
		Assert.Equal("intro", Scene);
		Do("key Return", "wait 0.04");
		Assert.Equal("mainmenu", Scene);
	}

	[Fact]
	public void IntroEndsWithItsVideo()
	{
		// With a fill rate of 100 instead of Play's 4500, and no options.txt in the fresh
		// directory, the width is still 800; the intro ends between 3.9 and 4.1 seconds in.
		SystemInfo.graphicsPixelFillrate = 100;
		Start("intro");
		Assert.Equal(800, Screen.width);
		Do("wait 3.9");
		Assert.Equal("intro", Scene);
		Do("wait 0.2");
		Assert.Equal("mainmenu", Scene);
	}

	[Fact]
	public void SplashFadesInAndOutThenOpensTheMenu()
	{
		Start("start");
		// The splash plays sound at once, is opaque by 2 seconds, partly faded by 4.5 and gives
		// way to the menu by 6.1.
		Assert.True(Obj("Main Camera").audio.isPlaying);
		Do("wait 2");
		Assert.Equal(1f, Obj("Screen").renderer.material.color.a, 2);
		Do("wait 2.5");
		Assert.InRange(Obj("Screen").renderer.material.color.a, 0.1f, 0.9f);
		Do("wait 1.6");
		Assert.Equal("mainmenu", Scene);
	}

	[Fact]
	public void MenuSplashShowsOnceThenTheMenu()
	{
		// Started without Menu(), so the camera sits at x -50 and a NewGame click opens no panel.
		Start("mainmenu");
		Assert.Equal(-50f, Obj("Main Camera").transform.position.x);
		Do(NewGame);
		Assert.Null(Script<MainMenuScript>("Main Camera").MenuActive);
		// After six seconds the splash has cleared Zastavka, so reloading the scene puts the
		// camera straight at x 0.
		Do("wait 6");
		Assert.Equal(0f, Obj("Main Camera").transform.position.x);
		Assert.False(Global.Zastavka);
		Application.LoadLevel("mainmenu");
		Do("wait 0.1");
		Assert.Equal(0f, Obj("Main Camera").transform.position.x);
	}

	[Fact]
	public void MenuItemsHoverClickAndOpenTheirPanel()
	{
		Menu();
		// This point is the Options item at 1024x768; hovering swaps its texture to over, and
		// moving to 10 10 swaps it back.
		Do("mouse 280 346");
		Assert.Equal("over", Obj("_Options").renderer.material.GetTexture("_MainTex").name);
		Do(Options);
		Assert.Equal("_Options", Script<MainMenuScript>("Main Camera").MenuActive);
		Assert.True(Obj("_Sound").audio.isPlaying);
		Do("mouse 10 10", "wait 0.2");
		Assert.Equal("normal", Obj("_Options").renderer.material.GetTexture("_MainTex").name);

		// no profile yet: Continue is grey and dead
		Assert.False(Script<SelectMenuElement>("_Continue").enabled);
		Assert.Equal(0.5f, Obj("_Continue").renderer.material.color.r);
		// Clicking the disabled Continue leaves the Options panel open.
		Do(Continue);
		Assert.Equal("_Options", Script<MainMenuScript>("Main Camera").MenuActive);
	}

	[Fact]
	public void NewGameWritesTheProfileAndRefusesAUsedName()
	{
		Menu();
		NewProfile("Bob");
		Assert.True(Shows("LEVEL 1"));
		byte[] profile = File.ReadAllBytes("Profiles/Bob.prf");
		Assert.Equal(new byte[] { 3, (byte)'B', (byte)'o', (byte)'b', 1, 3, 231 }, profile.Take(7).ToArray());
		Assert.Equal(5 + 50, profile.Length);

		// a name is 10 characters at most
		Do(NewGame, "click 600 355", "type 123456789ABC");
		// The field kept the Bob just made, so the typed text is cut off at ten characters.
		Assert.Equal("Bob1234567", GUI.screen.Single(c => c.kind == "TextField").text);
		for (int i = 0; i < 10; i++) Do("key Backspace");
		Do("type Bob", "click 640 505");
		Assert.True(Shows("THIS NAME ALREADY USED !!!"));
		// The refused name leaves the existing file byte for byte as it was.
		Assert.Equal(profile, File.ReadAllBytes("Profiles/Bob.prf"));

		// a name in another alphabet is written and read back whole
		Start("mainmenu");
		NewProfile("Борис");
		Assert.True(Shows("LEVEL 1"));
		Start("mainmenu");
		Do(Continue);
		Press("Борис");
		Press("RUN !!!");
		// Clicks Level(0), then LET's GO at 640 610; after 7 seconds the level runs under the name
		// read back from the file.
		Do("click 760 181", "click 640 610", "wait 7");
		Assert.Equal("Борис", Global.name);
	}

	[Fact]
	public void ContinueListsChoosesDeletesAndRunsProfiles()
	{
		Menu();
		NewProfile("Jeff");
		NewProfile("Ann");
		host = new Host(output);
		Start("mainmenu");
		Do(Continue);
		Assert.True(Shows("Ann") && Shows("Jeff"));
		Press("Jeff");
		Assert.True(Shows("Delete") && Shows("RUN !!!"));
		// Choosing Jeff draws his name in two controls; after Delete, no Button with that name
		// remains.
		Assert.Equal(2, GUI.screen.Count(c => c.text == "Jeff"));
		Press("Delete");
		Assert.False(File.Exists("Profiles/Jeff.prf"));
		Assert.DoesNotContain(GUI.screen, c => c.kind == "Button" && c.text == "Jeff");
		byte[] profile = File.ReadAllBytes("Profiles/Ann.prf");
		// The changed byte is read when Ann is chosen, which gives the scroll value 585 and the
		// preview8 texture.
		profile[4] = 7;
		File.WriteAllBytes("Profiles/Ann.prf", profile);
		Press("Ann");
		Press("RUN !!!");
		Do("wait 0.1");
		Assert.True(Shows("LET's GO !!!"));
		Assert.Equal("585", GUI.screen.Single(c => c.kind == "ScrollView").text);
		Assert.Equal("preview8", Obj("_PreviewLevel").renderer.material.GetTexture("_MainTex").name);
	}

	[Fact]
	public void OptionsDefaultsAreWrittenThenSavedAndReloaded()
	{
		// At fill rate 3000 the defaults written on first opening are pinned to these seven bytes.
		SystemInfo.graphicsPixelFillrate = 3000;
		Menu();
		Assert.Equal(new byte[] { 100, 50, 0, 2, 3, 0, 0 }, File.ReadAllBytes("options.txt"));
		Do(Options);
		Assert.True(Shows("1024 - 768") && Shows("Good") && Shows("[ ] FULLSCREEN"));
		// Three clicks at 880 170 step the resolution from 1024 - 768 to 1280 - 1024, and three at
		// 880 232 step the quality from Good to Fantastic.
		Do("click 880 170", "click 880 170", "click 880 170");
		Assert.True(Shows("1280 - 1024"));
		Do("click 880 232", "click 880 232", "click 880 232");
		Assert.True(Shows("Fantastic"));
		Do("click 700 310", "click 700 500", "click 643 370", "click 760 420");
		// 640 600 saves options.txt and returns to mainmenu with the new resolution and full
		// screen already applied.
		Do("click 640 600");
		Assert.Equal(new byte[] { 0, 48, 1, 4, 5, 0, 1 }, File.ReadAllBytes("options.txt").Take(7).ToArray());
		Assert.Equal("mainmenu", Scene);
		Assert.Equal(1280, Screen.width);
		Assert.True(Screen.fullScreen);
		Do(Options);
		Assert.True(Shows("1280 - 1024") && Shows("Fantastic") && Shows("[x] FULLSCREEN") && Shows("[x] 3D VISION"));
		Assert.Equal(0f, Obj("_Sound").audio.volume);
		// Five steps down from 1280 - 1024 reach 640 - 480.
		for (int i = 0; i < 5; i++) Press("<<");
		Assert.True(Shows("640 - 480"));
	}

	[Fact]
	public void QualityStepsStopAtTheirEndsAndSpeakRussian()
	{
		File.WriteAllBytes("options.txt", new byte[] { 100, 50, 0, 2, 1, 1, 0 });
		Menu();
		Do(Options);
		Assert.True(Shows("Быстро"));
		// Two clicks at 620 232 move quality to Быстрейшее and set QualityLevel.Fastest.
		Do("click 620 232", "click 620 232");
		Assert.True(Shows("Быстрейшее"));
		Assert.Equal(QualityLevel.Fastest, QualitySettings.currentLevel);
	}

	[Fact]
	public void ScoresTableIsCreatedOrRead()
	{
		Menu();
		Do(Scores);
		Assert.True(Shows("SCORES TABLE"));
		// The fresh directory has no scores.txt, so opening Scores writes a 20-line file whose
		// table shows Nova-Q five times.
		Assert.Equal(20, File.ReadAllLines("scores.txt").Length);
		Assert.Equal(5, GUI.screen.Count(c => c.text == "Nova-Q"));

		// Ten pairs, from P0 with 5000 down to P9 with 4991, replace the file and are read back
		// after a restart.
		File.WriteAllLines("scores.txt", Enumerable.Range(0, 10).SelectMany(i => new[] { "P" + i, (5000 - i).ToString() }));
		Start("mainmenu");
		Do(Scores);
		Assert.True(Shows("P0") && Shows("4991"));
	}

	[Fact]
	public void CreditsPanel()
	{
		Menu();
		Do(Credits);
		Assert.True(Shows("GAME DESIGN") && Shows("PROGRAMMING") && Shows("MUSIC & AUDIO"));
	}

	[Fact]
	public void ExitAsksThenQuitsOrCloses()
	{
		Menu();
		Do(Exit);
		Assert.True(Shows("ARE YOU SURE  ?"));
		// 755 402 dismisses the question and closes the panel; 535 402 confirms and requests quit.
		Do("click 755 402");
		Assert.Null(Script<MainMenuScript>("Main Camera").MenuActive);
		Assert.False(Shows("ARE YOU SURE  ?"));
		Do(Exit, "click 535 402");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void MapSelectShowsRecordsCupAndLetsGo()
	{
		Menu();
		NewProfile("Ann");
		Assert.Equal(52, File.ReadAllLines("records.txt").Length);
		// Clicks at x 872 change which levels are listed: after 872 563 the row at y 540 is LEVEL
		// 25, and after 872 155 the rows sit at Level(index) again.
		Do("click 872 563", "click 760 540");
		Assert.True(Shows("LEVEL 25") && Shows("PlayerOne") && Shows("999"));
		Do("click 872 155");
		Do("click 760 " + Level(2));
		Assert.True(Shows("PlayerOne") && Shows("999") && Shows("60") && Shows("LET's GO !!!"));
		Assert.False(Obj("Cubok").renderer.enabled);

		// a locked level: the lock, no LET's GO
		Do("click 872 563", "click 760 540");
		Assert.True(Shows("LEVEL 25"));
		Assert.Equal("lock", Obj("_PreviewLevel").renderer.material.GetTexture("_MainTex").name);
		Assert.False(Shows("LET's GO !!!"));

		// Level(3) is at y 337; after LET's GO and 7 seconds, level3 runs with the profile and the
		// options copied into Global.
		Do("click 872 155", "click 760 " + Level(3), "click 640 610", "wait 7");
		Assert.Equal("level3", Scene);
		Assert.Equal(3, Global.level);
		Assert.Equal("Ann", Global.name);
		Assert.Equal(1, Global.LevelComplited);
		Assert.Equal(1f, Global.SoundVolume);
		Assert.Equal(4, Global.Quality);
		Assert.True(Global.FullScreen);
		Assert.Equal(999, Global.MasLevels[3]);
	}

	[Fact]
	public void CupTakesTheColourThatTheProfileTimeEarns()
	{
		Menu();
		NewProfile("Ann");
		byte[] profile = File.ReadAllBytes("Profiles/Ann.prf");
		// For levels 0 to 3 the test writes to offsets 5 + 2i and 5 + 2i + 1: levels 0, 1 and 2
		// get a zero first byte and 50, 80 and 110, and level 3 gets 0 and 121.
		profile[5 + 2 * 0 + 1] = 50;
		profile[5 + 2 * 1 + 1] = 80;
		profile[5 + 2 * 2 + 1] = 110;
		profile[5 + 2 * 3] = 0; profile[5 + 2 * 3 + 1] = 121;
		profile[5 + 2 * 0] = profile[5 + 2 * 1] = profile[5 + 2 * 2] = 0;
		File.WriteAllBytes("Profiles/Ann.prf", profile);
		Start("mainmenu");
		Do(Continue);
		Press("Ann");
		Press("RUN !!!");
		Do("click 872 155");
		// Levels 0, 1 and 2 must show the cup yellow, grey and brown, in that order, while level 3
		// shows none.
		Color[] earned = { new Color(1, 1, 0, 1), new Color(0.8f, 0.8f, 0.8f, 1), new Color(0.53f, 0.4f, 0, 1) };
		for (int i = 0; i < 3; i++)
		{
			Do("click 760 " + Level(i), "wait 0.1");
			Assert.True(Obj("Cubok").renderer.enabled);
			Assert.Equal(earned[i], Obj("Cubok").renderer.material.color);
		}
		Do("click 760 " + Level(3));
		Assert.False(Obj("Cubok").renderer.enabled);
	}

	[Fact]
	public void NextAfterTheTenthLevelIsComingSoonAndGoesBackToTheMenu()
	{
		Menu();
		NewProfile("Zed");
		// 872 300 scrolls the list so that LEVEL 10 is drawn and can be pressed by its text.
		Do("click 872 300");
		Press("LEVEL 10");
		Press("LET's GO !!!");
		Do("wait 7", "wait 5", "key E", "wait 6", "click 320 653", "wait 7");
		Assert.Equal("level10", Scene);
		Press("BACK TO MAIN MENU");
		Assert.Equal("mainmenu", Scene);
	}
}
