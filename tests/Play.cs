using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test: a fresh working directory, the game's statics as at launch, and a scene played through the example's host.
public abstract class Play : IDisposable
{
	/// <summary>
	/// home is restored before dir, the test's own directory, is deleted.
	/// </summary>
	readonly string home, dir;
	protected readonly StringWriter output = new StringWriter();
	protected Host host;

	/// <summary>
	/// The working directory and the Global statics are process-wide. The assembly attribute above
	/// turns off parallel runs for that reason.
	/// </summary>
	protected Play()
	{
		home = Directory.GetCurrentDirectory();
		// The game reads and writes options.txt, records.txt and Profiles/ by relative path, so
		// each test starts with none of them.
		dir = Directory.CreateTempSubdirectory("hamsterball").FullName;
		Directory.SetCurrentDirectory(dir);
		// Statics outlive a scene load and a test, so they are reset here to their launch values.
		Global.Zastavka = true;
		Global.SoundVolume = Global.MusicVolume = 0;
		Global.Quality = Global.level = Global.LevelComplited = 0;
		Global.FullScreen = Global.Stereo3D = false;
		Global.name = null;
		Global.MasLevels = new int[Global.NoL];
		// The fill rate decides the default options written on first start.
		SystemInfo.graphicsPixelFillrate = 4500;
		host = new Host(output);
	}

	protected void Start(string scene) { host.Start(scene); }

	protected void Do(params string[] commands) { foreach (string c in commands) host.Execute(c); }

	protected static GameObject Obj(string name) { return GameObject.Find(name); }

	/// <summary>
	/// Throws when the object is not in the scene, because Find then returns null.
	/// </summary>
	protected static T Script<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

	// clicks the middle of the first control drawn with that text, as a player reads the screen
	protected void Press(string text)
	{
		// First throws when no control shows that text.
		Rect r = GUI.screen.First(c => c.text == text).rect;
		Do("click " + (int)(r.x + r.width / 2) + " " + (int)(r.y + r.height / 2));
	}

	protected static bool Shows(string text) { return GUI.screen.Any(c => c.text == text); }

	protected static string Scene { get { return Application.loadedLevelName; } }

	public void Dispose()
	{
		// The directory is left before it is deleted. The assertion comes last, so the files are
		// removed even when the test fails on engine errors.
		Directory.SetCurrentDirectory(home);
		Directory.Delete(dir, true);
		Assert.True(Engine.errors.Count == 0, output.ToString());
	}
}
