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
		Fentaza.IAP.TTIAP.SetTestPurchaseSucceeds(false);
		TTS_TTCore.isInitted = TTS_Analytic.isInitted = TTS_NativeNotif.isInited = false;
		GameParam.DISPLAY_RESULT_SCREEN_COUNT = 0;
		GameParam.DownloadedImageURL = save + "/TTSTrivia_Downloads/";
		return save;
	}

	/// <summary>
	/// What the action prints to standard output.
	/// </summary>
	public static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try { action(); }
		finally { Console.SetOut(console); }
		return printed.ToString();
	}

	public static string Data(string file)
	{
		return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", file));
	}
}

public static class Game
{
	/// <summary>
	/// Starts the game from its boot scene with a save (a new one, or the folder given) whose player
	/// has finished the tutorials (so none is spawned) and has the given keys, and enters the main
	/// menu through the start button; unless mainTutorialDone, as one who has not finished the main
	/// menu's (no starter pack or event offer on entering).
	/// </summary>
	public static PlayerProgressModel ToMainMenu(int keys, string web = null, bool mainTutorialDone = false, string save = null)
	{
		World.Fresh(web);
		if (save != null)
		{
			Application.persistentDataPath = save;
			GameParam.DownloadedImageURL = save + "/TTSTrivia_Downloads/";
		}
		PlayerProgressModel progress = new PlayerProgressModel();
		progress.LoadData();
		progress.unlocked_category_id = progress.unlocked_category_id ?? new System.Collections.Generic.List<string>();
		progress.unlocked_daily_dates = progress.unlocked_daily_dates ?? new System.Collections.Generic.List<string>();
		progress.IS_GAMEPLAY_TUTORIAL_COMPLETED = true;
		progress.IS_AGREE_TO_DISCLAIMER = true;
		progress.IS_MAIN_CATEGORY_TUTORIAL_COMPLETED = progress.IS_DAILY_CATEGORY_TUTORIAL_COMPLETED = progress.IS_SPECIAL_CATEGORY_TUTORIAL_COMPLETED = true;
		progress.current_keys = keys;
		progress.SaveData();
		Scenes.RegisterAll();
		UnityEngine.SceneManagement.SceneManager.LoadScene(0);
		EngineLoop.Run(14);
		GameController.Instance.player_progress.IS_MAIN_CATEGORY_TUTORIAL_COMPLETED = mainTutorialDone;
		PlayerCommands.Click("BtnStart");
		EngineLoop.Run(5);
		return GameController.Instance.player_progress;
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
