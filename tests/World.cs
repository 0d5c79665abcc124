using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh engine for each test: no objects, a new save folder, no web folder, strict mode.
/// </summary>
public static class World
{
	public static string Fresh(string web = null)
	{
		EngineLoop.Reset();
		EngineLoop.Strict = true;
		string save = Path.Combine(Path.GetTempPath(), "tts-test-" + Guid.NewGuid().ToString("N"));
		Application.persistentDataPath = save;
		Application.webDir = web;
		return save;
	}

	public static string Data(string file)
	{
		return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", file));
	}
}

public static class Game
{
	/// <summary>
	/// Starts the game from its boot scene with a save whose player has finished the gameplay
	/// tutorial and has the given keys, and enters the main menu through the start button.
	/// </summary>
	public static void ToMainMenu(int keys, string web = null)
	{
		World.Fresh(web);
		PlayerProgressModel progress = new PlayerProgressModel();
		progress.InitDefaultValues();
		progress.unlocked_category_id = new System.Collections.Generic.List<string>();
		progress.unlocked_daily_dates = new System.Collections.Generic.List<string>();
		progress.IS_GAMEPLAY_TUTORIAL_COMPLETED = true;
		progress.IS_AGREE_TO_DISCLAIMER = true;
		progress.current_keys = keys;
		progress.SaveData();
		Scenes.RegisterAll();
		UnityEngine.SceneManagement.SceneManager.LoadScene(0);
		EngineLoop.Run(14);
		Click("BtnStart");
		EngineLoop.Run(5);
	}

	public static void Click(string path)
	{
		Assert.True(PlayerCommands.Click(path), "no active " + path);
		EngineLoop.Run(1);
	}

	public static string Screen()
	{
		return PlayerCommands.Screen();
	}
}
