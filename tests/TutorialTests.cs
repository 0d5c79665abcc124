/*
 * Plays the first-run gameplay tutorial, the main menu's tab tutorials and the
 * TestGameplayTutorial scene, checking dialog text on the printed screen. Start loads a scene,
 * optionally accepts the disclaimer and presses start. Step clicks a button, waits 1.5 seconds and
 * checks the next dialog text. Saved reads progress from disk into a new model, so assertions on
 * it check what was persisted rather than the live GameController copy. Analytics lines captured
 * by World.Printed are parsed to check the order in which tutorial states are reported.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The first run's gameplay tutorial, the main menu's tab tutorials and the tutorial test scene,
/// through the main scene's TutorialController and the prefabs it spawns.
/// </summary>
public class TutorialTests
{
	static PlayerProgressModel Progress { get { return GameController.Instance.player_progress; } }

	/// <summary>
	/// A string loads that scene by name; anything else loads scene 0. The runs of 6, 8 and 4 cover
	/// the splash, the loading and entering after start.
	/// </summary>
	static void Start(object scene, bool disclaimer)
	{
		Scenes.RegisterAll();
		if (scene is string) SceneManager.LoadScene((string)scene); else SceneManager.LoadScene(0);
		EngineLoop.Run(6);
		if (disclaimer) Game.Click("BtnDisclaimer");
		EngineLoop.Run(8);
		Game.Click("BtnStart");
		EngineLoop.Run(4);
	}

	static void Says(string text)
	{
		Assert.Contains("textDialog: \"" + text + "\"", Game.Screen());
	}

	static void Step(string button, string text)
	{
		Game.Click(button);
		EngineLoop.Run(1.5f);
		Says(text);
	}

	static PlayerProgressModel Saved()
	{
		PlayerProgressModel saved = new PlayerProgressModel();
		saved.LoadData();
		return saved;
	}

	/// <summary>
	/// Taps the first empty tile, then types each focused word until the puzzle is complete.
	/// </summary>
	static void Solve()
	{
		GameplayPuzzleChecker checker = UnityEngine.Object.FindObjectOfType<GameplayPuzzleChecker>();
		List<GameplayKeyboardItem> keys = UnityEngine.Object.FindObjectOfType<GameplayKeyboardGenerator>().PoolList;
		// Ten rounds bound the loop if the puzzle never completes.
		for (int i = 0; i < 10 && !GameController.Instance.currentPuzzleProgress.IsCompleted; i++)
		{
			// Clicking the first empty tile focuses its word for typing.
			Game.Click(UnityEngine.Object.FindObjectOfType<GameplayPuzzleGenerator>().PlacedPuzzleLetter.Find(t => t.letterState == LETTER_STATE.EMPTY).name);
			foreach (GameplayPuzzleLetter tile in checker.FocusWord.LetterItems)
				if (tile.letterState == LETTER_STATE.EMPTY)
					PlayerCommands.Click(keys.Find(k => k.gameObject.activeInHierarchy && k._state == KeyboardState.AVAILABLE && k.keyValue == tile._trueLetter).name);
			EngineLoop.Run(1.5f);
		}
	}

	[Fact]
	public void TheFirstRunPlaysTheGameplayTutorialStepByStepAndNextLeadsToTheMainMenu()
	{
		World.Fresh();
		string printed = World.Printed(() =>
		{
			Start(0, true);
			GameplayTutorial tutorial = UnityEngine.Object.FindObjectOfType<GameplayTutorial>();
			Assert.Equal("TUTORIAL", PuzzleDatabase.Instance.currentSelectedCategory.category_id);
			Assert.Contains("tutorialQuestion: \"Sebutkan nama buah-buahan\"", Game.Screen());
			Step("puzzleQuestionBtn", "Pilih kolom jawaban");
			// Asking for RESULT out of order leaves nextState at KEYBOARD. The analytics check
			// below shows that this request is also not reported.
			tutorial.ShowTutorial(TUTORIAL_GAMEPLAY_STATE.RESULT);
			Assert.Equal(TUTORIAL_GAMEPLAY_STATE.KEYBOARD, tutorial.nextState);
			Step("puzzleLetterBtn", "Susun huruf jawaban");

			// The first word's keys come in its order, without decoys, and only the next one answers.
			Assert.Equal("JERUK", string.Concat(tutorial.keyboardItems.ConvertAll(k => k.keyValue)));
			// E is not next, so the key is ignored and keyboardItems[1] stays available.
			Game.Click("TutorialKey_E");
			Assert.Equal(KeyboardState.AVAILABLE, tutorial.keyboardItems[1]._state);
			foreach (char c in "JERUK")
				Game.Click("TutorialKey_" + c);
			EngineLoop.Run(1);
			Says("BUKA untuk membuka 1 huruf di kolom");
			Assert.Contains("Letter4/Label: \"K\"", Game.Screen());

			// Hint use during the tutorial is checked against this count; after all three hints
			// the count is unchanged.
			int hints = Progress.current_hints;
			Step("hint1Btn", "HAPUS untuk menghapus 1 huruf dari kolom ");
			Assert.Contains("Tile_1_1: \"A\"", Game.Screen());
			Step("hint2Btn", "SPESIAL untuk membuka 3 huruf dari kolom acak");
			Assert.True(UnityEngine.Object.FindObjectOfType<GameplayKeyboardGenerator>()._CurrentWord.Progress.IsRandomLetterRemoved);
			int open = UnityEngine.Object.FindObjectOfType<GameplayPuzzleGenerator>().PlacedPuzzleLetter.FindAll(t => t.letterState == LETTER_STATE.CORRECT).Count;
			Game.Click("hint3Btn");
			EngineLoop.Run(2);
			// The special hint opens exactly three more correct tiles.
			Assert.Equal(open + 3, UnityEngine.Object.FindObjectOfType<GameplayPuzzleGenerator>().PlacedPuzzleLetter.FindAll(t => t.letterState == LETTER_STATE.CORRECT).Count);
			Assert.Equal(hints, Progress.current_hints);

			Solve();
			// The completion flag is already saved right after the puzzle is solved, before the
			// result screen.
			Assert.True(Saved().IS_GAMEPLAY_TUTORIAL_COMPLETED);
			EngineLoop.Run(7);
			Says("Klik disini untuk membuka tebakan trivia berikutnya");
			Game.Click("nextResultBtn");
			EngineLoop.Run(2);
			Assert.Equal(MAIN_SCREEN_NAMES.MAIN_MENU, UI_Controller.Instance.CurrentView);
		});
		// Each step shown is reported; the request out of order is ignored, not reported.
		List<string> steps = new List<string>();
		// Captures the state word of each tutorial analytics line, in the order printed.
		foreach (Match m in Regex.Matches(printed, @"\[Analytics\] tutorial .* state=(\w+)"))
			steps.Add(m.Groups[1].Value);
		Assert.Equal("START QUESTION KEYBOARD REVEAL_HINT REMOVE_HINT SPECIAL_HINT RESULT", string.Join(" ", steps));
	}

	[Fact]
	public void EachMainMenuTabRunsItsTutorialOnceAndThenNoneIsSpawned()
	{
		// Keeps the save folder so the final boot can reuse it.
		string save = World.Fresh();
		PlayerProgressModel progress = Saved();
		progress.unlocked_category_id = new List<string>();
		progress.unlocked_daily_dates = new List<string>();
		// Only the disclaimer and gameplay tutorial are marked done, so each tab's tutorial still
		// runs.
		progress.IS_AGREE_TO_DISCLAIMER = progress.IS_GAMEPLAY_TUTORIAL_COMPLETED = true;
		progress.SaveData();
		Start(0, false);
		Says("Gunakan kunci untuk membuka kategori-kategori baru!");
		Assert.Contains("mainCategoryIcon/categoryName: \"Nusantara\"", Game.Screen());
		Game.Click("mainCategoryIcon");
		Game.Click("yesButton");
		Assert.Contains("MAIN_002", Progress.unlocked_category_id);
		// Expects the fresh save's 25 keys minus KEY_NEEDED_FOR_UNLOCK_CATEGORY after unlocking
		// MAIN_002.
		Assert.Equal(25 - GameParam.KEY_NEEDED_FOR_UNLOCK_CATEGORY, Progress.current_keys);
		Assert.True(Saved().IS_MAIN_CATEGORY_TUTORIAL_COMPLETED);

		Game.Click("BtnPanel_Daily");
		Says("Mainkan teka teki terbaru hari ini disini!");
		Step("dailyHeader", "Kamu juga bisa mainkan tebakan-tebakan sebelumnya!");
		Assert.Contains("dailyDate/month: \"" + DateTime.Now.ToString("MMMM") + "\"", Game.Screen());
		Game.Click("dailyDate");
		Game.Click("BtnPanel_Event");
		EngineLoop.Run(1);
		Says("Mainkan mode SPESIAL, dapatkan hadiah menarik!");
		Game.Click("specialIcon");
		EngineLoop.Run(1);
		Assert.DoesNotContain("MainMenuTutorialScreen", Game.Screen());
		Assert.True(Saved().IsAllTutorialCompleted);

		Game.Click("BtnPanel_Daily");
		// Once its tutorial is done, revisiting the daily tab shows no dialog.
		Assert.DoesNotContain("textDialog", Game.Screen());

		// Starts a new engine on the same save folder. No tutorial children should be spawned once
		// all tutorials are completed.
		World.Fresh();
		Application.persistentDataPath = save;
		Start(0, false);
		Assert.Equal(MAIN_SCREEN_NAMES.MAIN_MENU, UI_Controller.Instance.CurrentView);
		Assert.Equal(0, UI_Controller.Instance.tutorialController.transform.childCount);
	}

	[Fact]
	public void TheRedirectButtonLoadsTestGameplayTutorialWhichPlaysTheTutorialFromAClearedSave()
	{
		// First leaves a save that has finished the tutorials, so the tutorial appearing in the
		// scene below shows the save was cleared.
		Game.ToMainMenu(20, null, true);
		Start("TestGameplayTutorial", true);
		Assert.Contains("tutorialQuestion: \"Sebutkan nama buah-buahan\"", Game.Screen());

		GameController game = GameController.Instance;
		Game.Click("BtnToTutorial");
		// Unity's bool conversion is false for a destroyed object, so the previous GameController
		// is gone and exactly one instance remains.
		Assert.False(game);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<GameController>());
		EngineLoop.Run(6);
		// The redirect lands on the disclaimer, as it does on a first run.
		Assert.Contains("BtnDisclaimer", Game.Screen());
	}
}
