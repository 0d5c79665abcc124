// The player: the engine's part of a run. It registers the scenes that it builds in code, loads the
// first one, and takes commands from standard input, one a line.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = null;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--scene": scene = args[i + 1]; break;
				case "--save": Application.persistentDataPath = Path.GetFullPath(args[i + 1]); break;
				case "--web": Application.webDir = Path.GetFullPath(args[i + 1]); break;
				case "--data-path": Application.dataPath = Path.GetFullPath(args[i + 1]); break;
				default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
			}
		}
		Scenes.RegisterAll();
		if (scene == null)
		{
			SceneManager.LoadScene(0);
		}
		else
		{
			SceneManager.LoadScene(scene);
		}
		EngineLoop.Step();

		string line;
		while (!EngineLoop.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
			{
				continue;
			}
			Console.WriteLine("> " + line);
			if (!PlayerCommands.Run(line))
			{
				break;
			}
		}
		return 0;
	}
}
