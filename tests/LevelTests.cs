using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads a level scene through the host. The start hold ends between 2.9 and 3.1 seconds
/// after the load.
/// </summary>
public class LevelTests : Play
{
	// the pause and end items on the screen (README.md)
	const string Back = "click 320 538", Restart = "click 512 538", Exit = "click 704 538",
		Next2 = "click 320 653", Restart2 = "click 512 653", Exit2 = "click 704 653";

	/// <summary>
	/// Looked up again on every use, so after a restart or a new scene it finds the new ball.
	/// </summary>
	GG_rotation Ball { get { return Script<GG_rotation>("WhiluZ"); } }
	MainGameScript Game { get { return Script<MainGameScript>("Main Camera"); } }

	/// <summary>
	/// Waits 3.1 s, just past the start hold, so the level is already in "play" when this returns.
	/// </summary>
	void Playing(int level)
	{
		// Set before Start because the scene reads the level when it loads.
		Global.level = level;
		Start("level" + level);
		Do("wait 3.1");
	}

	[Fact]
	public void LevelStartHoldsTheBallThenPlaysWithTheChosenEffects()
	{
		// Global.level counts from 0, so level 3 is shown as "LEVEL - 4".
		Global.level = 3;
		Global.Stereo3D = true;
		QualitySettings.currentLevel = QualityLevel.Fantastic;
		Start("level3");
		Assert.True(Shows("LEVEL - 4"));
		Assert.True(Script<AnaglyphizerC>("Main Camera").enabled && Script<SSAOEffect>("Main Camera").enabled && Script<GlowEffect>("Main Camera").enabled);
		Assert.Equal(LightShadows.Soft, Obj("LIGHT").light.shadows);
		Assert.False(Obj("WhiluZ").rigidbody.useGravity);
		Assert.True(Obj("WhiluZ").collider.isTrigger);
		Assert.False(Obj("GUI_hud1").guiTexture.enabled);
		// 2.9 s is still inside the hold and 3.1 s is past it. The pair pins the switch to "play"
		// between them.
		Do("wait 2.9");
		Assert.Equal("start_2sec", Game.GameState);
		Do("wait 0.2");
		Assert.Equal("play", Game.GameState);
		Assert.True(Obj("WhiluZ").rigidbody.useGravity);
		Assert.False(Obj("WhiluZ").collider.isTrigger);
		Assert.True(Obj("GUI_hud1").guiTexture.enabled && Obj("GUI_Energy").guiTexture.enabled);
		Assert.False(Screen.showCursor);
		Assert.True(Shows("TIME:") && !Shows("LEVEL - 4"));
	}

	[Fact]
	public void LowQualityAndNoStereoTurnEffectsOff()
	{
		QualitySettings.currentLevel = QualityLevel.Fast;
		Start("level0");
		Assert.False(Script<AnaglyphizerC>("Main Camera").enabled || Script<SSAOEffect>("Main Camera").enabled || Script<GlowEffect>("Main Camera").enabled);
		Assert.Equal(LightShadows.None, Obj("LIGHT").light.shadows);
		Assert.Equal(1, Global.Quality);
	}

	[Fact]
	public void MouseAndArrowsRollTheBallAndTurnTheFan()
	{
		Playing(0);
		Do("hold mouse0", "wait 0.5");
		Assert.Equal(2, Ball.state_mouse);
		// the torque is the same however long the game has run: 50 a second, under the cap of 37.5
		Assert.Equal(-25f, Obj("WhiluZ").rigidbody.angularVelocity.z, 1);
		Assert.True(Script<Bur_rotation_Z>("Tube_001_").speed < 0);
		Do("release mouse0", "hold RightArrow", "wait 1");
		Assert.Equal(1, Ball.state_mouse);
		Assert.True(Obj("WhiluZ").rigidbody.angularVelocity.z > 0);
		Assert.True(Script<Bur_rotation_Z>("Tube_001_").speed > 0);
	}

	[Fact]
	public void SpaceSwitchesFormAndJumpNeedsBallFormAndAFloor()
	{
		Playing(0);
		Assert.True(Ball.magneto);
		Do("key Space", "wait 0.4");
		Assert.False(Ball.magneto);
		// The ball form has radius 1.63 and the magnet form has 1.92, so the form switch also
		// changes the collider.
		Assert.Equal(1.63f, Obj("WhiluZ").GetComponent<CapsuleCollider>().radius);
		Assert.False(Obj("Plane1").renderer.enabled);

		Obj("WhiluZ").rigidbody.velocity = Vector3.zero;
		// With no floor touched, UpArrow must leave the vertical speed at exactly 0.
		Do("key UpArrow", "wait 0.1");
		Assert.Equal(0f, Obj("WhiluZ").rigidbody.velocity.y);
		// Touching Block1 gives the ball a floor, so the same key now jumps.
		Do("touch Block1", "key UpArrow");
		Assert.True(Obj("WhiluZ").rigidbody.velocity.y >= 10);
		Assert.NotNull(Obj("HitEffect(Clone)"));

		Do("leave Block1", "key Space", "wait 0.4");
		Assert.True(Ball.magneto);
		Assert.Equal(1.92f, Obj("WhiluZ").GetComponent<CapsuleCollider>().radius);
		Assert.Equal(1.13f, Obj("WhiluZ").transform.localScale.x);
		Assert.True(Obj("Plane1").renderer.enabled);
		Assert.True(Script<LightningEmitter>("LightningPlane1").enabled);
	}

	[Fact]
	public void MagnetFormPullsToTheNearestMapBlockUpToTheSpeedCap()
	{
		Playing(0);
		Assert.Equal("Block1", Ball.GOpointGO);
		Assert.True(Obj("WhiluZ").rigidbody.velocity.y < 0);
		Do("wait 3");
		// Three seconds of pull reach the cap, so the speed is exactly -75 and no lower.
		Assert.Equal(-75f, Obj("WhiluZ").rigidbody.velocity.y);
		// The timer starts at 100 when play begins, so about 3 s into play it reads close to 97.
		Assert.InRange(Ball.MapTimer, 96.5f, 97.5f);
	}

	[Fact]
	public void CameraFollowsAndHudShowsTimeHealthAndHides()
	{
		// Set before the level starts. The expected health plane scale of 1.875 holds for this
		// resolution.
		Screen.SetResolution(1280, 720, false, 0);
		Playing(0);
		Assert.Equal(1.875f, Obj("HUD_Health_plane").transform.localScale.x, 3);
		Assert.Equal("empty", Obj("GUI_item").guiTexture.texture.name);
		Assert.Equal("empty", Obj("HUD_Item_plane").renderer.material.GetTexture("_MainTex").name);
		Do("touch Block2");
		Assert.Equal(Obj("WhiluZ").transform.position.x, Obj("Main Camera").transform.position.x);
		Assert.Equal(6f, Obj("Main Camera").transform.position.y - Obj("WhiluZ").transform.position.y, 3);
		Assert.Equal("100", Obj("GUI_timer").GetComponent<GUIText>().text);

		Ball.Health = 3;
		Do("wait 0.1");
		Assert.Equal("health3", Obj("GUI_Energy").guiTexture.texture.name);
		Assert.Equal("health3", Obj("HUD_Health_plane").renderer.material.GetTexture("_MainTex").name);

		Do("key F8");
		Assert.False(Shows("TIME:") || Obj("GUI_hud2").guiTexture.enabled);
		Do("key F7");
		Assert.True(Shows("TIME:") && Obj("GUI_hud2").guiTexture.enabled);
		// With 100 seconds left the timer is green; at 9 seconds left it has turned red.
		Assert.Equal(new Color(0, 1, 0.5f, 1), GUI.screen.First(c => c.text == "100").color);
		Ball.MapTimer = 9;
		Do("wait 0.1");
		Assert.Equal(new Color(1, 0, 0.37f, 1), GUI.screen.First(c => c.text == "9").color);
	}

	[Fact]
	public void PauseStopsTimeSavesOptionsAndAsksBeforeLeaving()
	{
		Playing(4);
		Do("key Escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Obj("mPause").renderer.enabled && Screen.showCursor);
		// The pause writes three bytes. The first is the sound volume in hundredths (49 for 0.49)
		// and the third is 1 for fullscreen.
		Do("click 600 215", "click 560 255", "click 500 297");
		Assert.Equal(new byte[] { 49, 27, 1 }, File.ReadAllBytes("options.txt"));
		Assert.True(Screen.fullScreen);
		Assert.Equal(0.49f, Global.SoundVolume, 2);
		Do("key Escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("play", Game.GameState);

		// Back resumes the game at once, without any question.
		Do("key Escape", "wait 0.1", Back, "wait 0.1");
		Assert.Equal("play", Game.GameState);
		Do("key Escape", "wait 0.1", Restart);
		Assert.True(Shows("RESTART LEVEL ?"));
		// Answering NO returns to the pause and not to play.
		Press("NO");
		Assert.Equal("pause", Game.GameState);
		Do(Exit);
		Assert.True(Shows("EXIT TO MAIN MENU ?"));
		Press("NO");
		Do(Restart);
		Press("YES");
		Assert.Equal("level4", Scene);
		Assert.Equal("start_2sec", Game.GameState);
		// After a restart the start hold runs again, so the test waits 3.1 s before Escape can
		// pause.
		Do("wait 3.1", "key Escape", "wait 0.1", Exit);
		Press("YES");
		Assert.Equal("mainmenu", Scene);
	}

	[Fact]
	public void GuiTextureBackButtonResumesLikeTheOthers()
	{
		Playing(0);
		// This is the texture button, which sits at another place than Back but must resume the
		// same way.
		Do("key Escape", "wait 0.1", "click 128 538");
		Assert.Equal("play", Game.GameState);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void WinCountsTheTallyWritesRecordsAndGoesOn()
	{
		Start("mainmenu");
		// 6.1 s lets the menu splash finish first, since Play turns the splash on.
		Do("wait 6.1");
		Do("click 280 192", "click 600 355");
		// Seven backspaces clear the starting text of the name field.
		for (int i = 0; i < 7; i++) Do("key Backspace");
		// The click at 760,285 is Level(2), the third row, so level2 loads.
		Do("type Ann", "click 640 505", "click 760 285", "click 640 610", "wait 7");
		Assert.Equal("level2", Scene);
		Do("wait 3.1", "wait 5", "key E", "wait 3.2");
		Assert.True(Shows("WELL DONE !"));
		Do("wait 2.5");
		Assert.Equal("wingame", Game.GameState);
		Assert.True(Shows("NEW BEST TIME !!!"));
		// Five seconds of play leave 95 of the 100 seconds.
		Assert.True(Shows("95") && Shows("4750"));
		string[] records = File.ReadAllLines("records.txt");
		Assert.Equal(new[] { "Ann", "5" }, records.Skip(4).Take(2).ToArray());
		byte[] profile = File.ReadAllBytes("Profiles/Ann.prf");
		// These offsets assume a three-letter name: byte 0 is the name length and bytes 1–3 the
		// name. Byte 4 is 2 after this win, and level 2's time is bytes 9 and 10, high then low,
		// so 0 and 5 mean 5 s.
		Assert.Equal(new byte[] { 2, 0, 5 }, new[] { profile[4], profile[5 + 4], profile[5 + 5] });
		Assert.Equal(new[] { "Ann", "4750" }, File.ReadAllLines("scores.txt").Take(2).ToArray());

		Do(Restart2);
		Assert.True(Shows("RESTART LEVEL ?"));
		Press("NO");
		Do(Exit2);
		Assert.True(Shows("EXIT TO MAIN MENU ?"));
		Press("NO");
		Assert.Equal("wingame", Game.GameState);

		// a slower win after a restart keeps the better time in the profile
		Do(Restart2);
		Press("YES");
		Do("wait 3.1", "wait 8", "key E", "wait 6");
		Assert.Equal("wingame", Game.GameState);
		// The slower 8-second win leaves the 5 in place, so a lower time is the better one.
		Assert.Equal(5, File.ReadAllBytes("Profiles/Ann.prf")[5 + 5]);
		Do(Next2, "wait 7");
		Assert.Equal("level3", Scene);

		// the rewritten records still hold level 25
		Start("mainmenu");
		// The splash has already run once, so the menu answers at once.
		Do("click 280 269");
		Press("Ann");
		Press("RUN !!!");
		Do("click 872 563", "click 760 540");
		Assert.True(Shows("LEVEL 25") && Shows("PlayerOne") && Shows("999"));
	}

	[Fact]
	public void SlowerWinKeepsTheRecord()
	{
		// Twenty-five levels, each recorded at 1 s, which no win can beat.
		File.WriteAllLines("records.txt", Enumerable.Range(0, 25).SelectMany(i => new[] { "Fast", "1" }));
		Playing(9);
		Do("wait 3", "key E", "wait 6");
		Assert.Equal("wingame", Game.GameState);
		Assert.False(Shows("NEW BEST TIME !!!"));
		Assert.Equal("Fast", File.ReadAllLines("records.txt")[18]);
	}

	[Fact]
	public void EveryWayToLoseEndsInGameOver()
	{
		foreach (string way in new[] { "timer", "health", "touch DeadLine", "touch Abyss" })
		{
			// Each way of losing gets a fresh run of level 1.
			Playing(1);
			if (way == "timer") Ball.MapTimer = 0.01f;
			else if (way == "health") Ball.Health = 0;
			else Do(way);
			Do("wait 0.1");
			// "gameover1" comes first, and the game-over panel follows a second later.
			Assert.Equal("gameover1", Game.GameState);
			Do("wait 1");
			Assert.Equal("gameover", Game.GameState);
			Assert.True(Shows("GAME OVER"));
			// Next is switched off on game over, so clicking it below must change nothing.
			Assert.False(Script<SelectPauseScript>("mNext2").enabled);
			Assert.True(Script<SelectPauseScript>("mRestart2").enabled && Script<SelectPauseScript>("mExit2").enabled);
		}
		Do(Next2);
		Assert.Equal("gameover", Game.GameState);
		Do(Exit2);
		Press("NO");
		Assert.Equal("gameover", Game.GameState);
		Do(Restart2);
		Press("YES");
		Assert.Equal("level1", Scene);
	}

	[Fact]
	public void HintShowsWhileTheBallIsInItsZone()
	{
		Playing(0);
		Do("touch HelpZone");
		Assert.True(Shows("SPACE TURNS THE BALL INTO A MAGNET"));
		Do("leave HelpZone");
		Assert.False(Shows("SPACE TURNS THE BALL INTO A MAGNET"));
		Do("touch Hamster");
		// The host reports a missing collider in the output text.
		Assert.Contains("Hamster has no collider", output.ToString());
	}
}
