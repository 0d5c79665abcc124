/*
 * Checks the save models, category JSON, word geometry and GameParam tables directly, mostly
 * without loading a scene. Tests that touch saved data call World.Fresh first, so each one starts
 * from an empty store. Persistence is checked by writing through one model instance and reading it
 * back with a new instance after LoadData. The last test serves a downloaded category from a
 * temporary directory passed to World.Fresh.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

public class ModelTests
{
	[Fact]
	public void PlayerProgressStartsWithDefaultsAndSurvivesAReload()
	{
		World.Fresh();
		// The progress model is taken from a GameController component rather than constructed, so
		// the test covers the object the controller holds.
		PlayerProgressModel progress = new GameObject("g").AddComponent<GameController>().player_progress;
		progress.LoadData();
		Assert.Equal(GameParam.STARTING_HINT_POINT, progress.current_hints);
		// A fresh save starts with 25 keys, so AddKeys(-10) below leaves 15, which the reloaded
		// copy checks.
		Assert.Equal(25, progress.current_keys);
		Assert.Empty(progress.unlocked_category_id);

		progress.IS_GAMEPLAY_TUTORIAL_COMPLETED = true;
		progress.unlocked_category_id.Add("MAIN_002");
		progress.AddKeys(-10);
		// AddHints clamps to the range 0 to DEFAULT_MAX_HINT_POINTS: adding 100 lands on the
		// maximum, and subtracting 100 from that lands on 0, not below it.
		progress.AddHints(100);
		Assert.Equal(GameParam.DEFAULT_MAX_HINT_POINTS, progress.current_hints);
		progress.AddHints(-100);
		Assert.Equal(0, progress.current_hints);

		// No SaveData is called, so this reload expects the earlier add calls to have written the
		// whole model, the unlocked list included.
		PlayerProgressModel loaded = new PlayerProgressModel();
		loaded.LoadData();
		Assert.Equal(15, loaded.current_keys);
		Assert.Equal(0, loaded.current_hints);
		Assert.Equal(new List<string> { "MAIN_002" }, loaded.unlocked_category_id);
	}

	[Fact]
	public void SettingsAndPuzzleProgressSurviveAReload()
	{
		World.Fresh();
		PlayerSettingsModel settings = new PlayerSettingsModel();
		settings.LoadData();
		Assert.True(settings.isMusic && settings.isSfx && settings.isLightTheme);
		settings.isMusic = false;
		settings.SaveData();
		PlayerSettingsModel loadedSettings = new PlayerSettingsModel();
		loadedSettings.LoadData();
		Assert.False(loadedSettings.isMusic);
		Assert.True(loadedSettings.isSfx);

		// A PuzzleDatabase with its tutorial category is placed in the scene before any puzzle
		// progress is built, and the progress models run with it present.
		new GameObject("db").AddComponent<PuzzleDatabase>().tutorialCategory = JsonConvert.DeserializeObject<PuzzleCategoryModel>(World.Data("TutorialPuzzle.txt"));
		PuzzleCategoryModel category = JsonConvert.DeserializeObject<PuzzleCategoryModel>(World.Data("MAIN_001.txt"));
		PlayerPuzzleProgressModel puzzles = new PlayerPuzzleProgressModel();
		// With nothing saved for this id, the progress is built from the given puzzle, and its
		// completed flag starts false.
		PuzzleProgressModel progress = puzzles.GetPuzzleProgress("MAIN_001_00", category.category_puzzles[0]);
		progress.IsCompleted = true;
		puzzles.SavePuzzleProgress(progress);

		PlayerPuzzleProgressModel loaded = new PlayerPuzzleProgressModel();
		loaded.LoadData();
		Assert.True(loaded.GetPuzzleProgress("MAIN_001_00", category.category_puzzles[0]).IsCompleted);
		// A puzzle that was never saved reads back as not completed after the reload.
		Assert.False(loaded.GetPuzzleProgress("MAIN_001_01", category.category_puzzles[1]).IsCompleted);
	}

	[Fact]
	public void ACategoryFileReadsAsPuzzleDatabaseReadsIt()
	{
		// This test needs no World.Fresh because it only parses a bundled data file.
		PuzzleCategoryModel category = JsonConvert.DeserializeObject<PuzzleCategoryModel>(World.Data("MAIN_002.txt"));
		Assert.Equal("MAIN_002", category.category_id);
		Assert.Equal(CATEGORY_UNLOCK_TYPE.GAME_KEY, category.category_unlock.unlock_type);
		PuzzleWordModel word = category.category_puzzles[0].puzzle_words[0];
		Assert.NotEqual(PuzzleOrientation.NONE, word.orientation);
		Assert.False(string.IsNullOrEmpty(word.word));
	}

	[Fact]
	public void LastPostIsOnePastTheLastLetter()
	{
		// JERUK has 5 letters and starts at (2,3). Horizontal gives x 2+5=7, and vertical gives y
		// 3+5=8, one cell past the last letter at 6 or 7.
		Assert.Equal(new Vector2(7, 3), new PuzzleWordModel("JERUK", new Vector2(2, 3), PuzzleOrientation.HORIZONTAL).LastPost());
		Assert.Equal(new Vector2(2, 8), new PuzzleWordModel("JERUK", new Vector2(2, 3), PuzzleOrientation.VERTICAL).LastPost());
	}

	[Fact]
	public void GameParamLookups()
	{
		// Indices 0 to 4 map to the key packs, and index 5 is past the table, so it gives 0.
		Assert.Equal(new[] { 5, 12, 26, 70, 150, 0 }, new[] { 0, 1, 2, 3, 4, 5 }.Select(GameParam.GetKeyAmount));
		Assert.Equal("26 Kunci", GameParam.GetShopNames(ItemIDEnum.key_26));
		Assert.Equal("Apa yah..?", GameParam.GetShopNames(ItemIDEnum.daily_puzzle));
		Assert.Contains("70 Kunci", GameParam.GetDialog_IAP(3));
		Assert.Equal(5, GameParam.GetWordLimitOnLevel(1));
		Assert.Equal(9, GameParam.GetWordLimitOnLevel(10));
		// Levels 1 to 10 have word limits, and level 11 falls outside them, so it returns -1.
		Assert.Equal(-1, GameParam.GetWordLimitOnLevel(11));
	}

	[Fact]
	public void AFirstRunProgressSavesAndChecksADailyDate()
	{
		World.Fresh();
		PlayerProgressModel progress = new PlayerProgressModel();
		progress.LoadData();
		progress.SaveDownloadedDailyDate("01/05/2017");
		PlayerProgressModel loaded = new PlayerProgressModel();
		loaded.LoadData();
		Assert.True(loaded.CheckThisDailyDate("01/05/2017"));
	}

	[Fact]
	public void Hint2RemovesTheDecoysAndNotAnAnswerTileOfTheSameLetter()
	{
		World.Fresh();
		new GameObject("db").AddComponent<PuzzleDatabase>().tutorialCategory = JsonConvert.DeserializeObject<PuzzleCategoryModel>(World.Data("TutorialPuzzle.txt"));
		PuzzleWordProgressModel word = new PuzzleWordProgressModel(new PuzzleWordModel("IKAN", Vector2.zero, PuzzleOrientation.HORIZONTAL), 0);
		// A decoy is renamed to A and moved to the end of the keyboard list, behind the answer's
		// A. A pass that matched on letter value would clear the answer tile, so only
		// letterTrueIndex -1 entries may turn CORRECT.
		PuzzleLetterProgressModel decoy = word.RandomLetters[0];
		decoy.letterValue = "A";
		word.KeyboardLetterProgress.Remove(decoy);
		word.KeyboardLetterProgress.Add(decoy);   // after the answer's A
		word.RemoveRandomLetters();
		Assert.All(word.KeyboardLetterProgress, k => Assert.Equal(k.letterTrueIndex == -1 ? LETTER_STATE.CORRECT : LETTER_STATE.EMPTY, k.letter_state));
	}

	[Fact]
	public void NewPuzzleDatabaseListsADownloadUnderItsFileIdAndLeavesOutOneThatFailed()
	{
		// A unique directory per run keeps parallel or repeated runs from reading each other's
		// files.
		string web = Path.Combine(Path.GetTempPath(), "tts-web-" + Guid.NewGuid().ToString("N"));
		string files = Path.Combine(web, "cdn.triviagame.example", "tts-trivia", "Puzzle_Database");
		Directory.CreateDirectory(files);
		// The file is named MAIN_999 but holds MAIN_002's JSON, so the result is read from the
		// category_id inside the file.
		File.WriteAllText(Path.Combine(files, "MAIN_999.txt"), World.Data("MAIN_002.txt"));   // its category_id is MAIN_002
		World.Fresh(web);
		// The manifest names the bundled MAIN_001, MAIN_998 with no file on disk so its download
		// fails, and MAIN_999, which is served.
		MemoryCard.SetString("local_manifest_main", "[{\"FILE_ID\":\"MAIN_001\"},{\"FILE_ID\":\"MAIN_998\"},{\"FILE_ID\":\"MAIN_999\"}]");
		NewPuzzleDatabase database = new GameObject("db").AddComponent<NewPuzzleDatabase>();
		database.tutorialPuzzleData = new TextAsset(World.Data("TutorialPuzzle.txt"));
		database.LocalPuzzleAsset = new[] { new TextAsset(World.Data("MAIN_001.txt")) };
		// One frame lets the database start loading, and the simulated Space press is read on the
		// following frame.
		EngineLoop.Run(1);
		Input.SimulateKeyDown(KeyCode.Space);
		EngineLoop.Run(1);
		Assert.Equal(new List<string> { "MAIN_001", "MAIN_002" }, database.MainPuzzles.ConvertAll(c => c.category_id));
	}
}
