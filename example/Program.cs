// Starts the game at a scene (default intro) and plays the commands read from standard input.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = args.Length > 0 ? args[0] : "intro";
		if (Array.IndexOf(Scenes.Levels, scene) < 0)
		{
			Console.WriteLine("unknown scene: " + scene + " (one of " + string.Join(", ", Scenes.Levels) + ")");
			return 2;
		}
		// the machine: FILL_RATE and SHADER_LEVEL set SystemInfo's fill rate and shader level
		int value;
		if (int.TryParse(Environment.GetEnvironmentVariable("FILL_RATE"), out value)) UnityEngine.SystemInfo.graphicsPixelFillrate = value;
		if (int.TryParse(Environment.GetEnvironmentVariable("SHADER_LEVEL"), out value)) UnityEngine.SystemInfo.graphicsShaderLevel = value;
		Host host = new Host(Console.Out);
		host.Start(scene);
		string line;
		while (!host.Quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (!host.Execute(line)) break;
		}
		return 0;
	}
}
