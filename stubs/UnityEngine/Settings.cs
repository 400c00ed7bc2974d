// Stand-in for Unity's global settings: Screen, Time, Application, SystemInfo, QualitySettings.
namespace UnityEngine
{
	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool fullScreen;
		public static bool showCursor = true;

		public static Resolution[] resolutions
		{
			get
			{
				return new[] {
					new Resolution { width = 640, height = 480 },
					new Resolution { width = 800, height = 600 },
					new Resolution { width = 1024, height = 768 },
					new Resolution { width = 1280, height = 720 },
					new Resolution { width = 1280, height = 1024 } };
			}
		}

		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }

		/// <summary>
		/// The refresh rate is ignored here.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// A fixed step scaled by timeScale, unlike Unity, where deltaTime is the measured time of
		/// the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.FixedStep * timeScale; } }
		public static float time { get; internal set; }
	}

	public static class Application
	{
		// host-facing: set when the game asks to quit
		public static bool quitRequested;

		public static int loadedLevel { get { return System.Array.IndexOf(Engine.levels, loadedLevelName); } }
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void LoadLevel(int index) { Engine.pendingLevel = Engine.levels[index]; }
		public static void Quit() { quitRequested = true; }
	}

	public static class SystemInfo
	{
		public static int graphicsPixelFillrate = 4500;
		public static int graphicsShaderLevel = 30;
	}

	public static class QualitySettings
	{
		public static QualityLevel currentLevel = QualityLevel.Good;
		public static int masterTextureLimit;
	}
}
