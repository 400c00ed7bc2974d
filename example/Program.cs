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
