/*
 * Plays the main scene the way a player would: opening the first category, choosing levels,
 * tapping tiles, pressing keyboard keys, using hints and leaving through the result screen. The
 * static properties look up the live checker, board and progress on each access because scenes are
 * rebuilt. Press, Type, AnswerFocusedWord and Solve build on each other, so every test reaches the
 * board through the same clicks and waits. Saved reads progress through a fresh model to check
 * what reached storage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Level select, a puzzle played by tapping tiles and pressing keys, the three hints, the result
/// screen and the hint regeneration, through the main scene as the player builds it.
/// </summary>
public class PlayTests
{
	static GameplayPuzzleChecker Checker { get { return UnityEngine.Object.FindObjectOfType<GameplayPuzzleChecker>(); } }
	static GameplayPuzzleGenerator Board { get { return UnityEngine.Object.FindObjectOfType<GameplayPuzzleGenerator>(); } }
	static PlayerProgressModel Progress { get { return GameController.Instance.player_progress; } }

	static PuzzleCategoryModel Pemula()
	{
		// This is the MAIN_001 category, whose completion banner the result screen shows as
		// "Pemula".
		return PuzzleDatabase.Instance.MainPuzzles.Find(c => c.category_id == "MAIN_001");
	}

	static void OpenCategory()
	{
		Game.Click("MainCategory_00");
		// Two seconds cover the switch to the level list before any level is clicked.
		EngineLoop.Run(2);
	}

	static void OpenLevel(int level)
	{
		OpenCategory();
		// "D2" pads the number, so level 6 becomes "Level_06".
		Game.Click("Level_" + level.ToString("D2"));
	}

	static void Press(string letter, KeyboardState state = KeyboardState.AVAILABLE)
	{
		// Repeated letters have several keys, so the key is matched on value and state, and keys
		// already used are skipped. If nothing matches, the test fails with the letter named.
		foreach (GameplayKeyboardItem key in UnityEngine.Object.FindObjectsOfType<GameplayKeyboardItem>())
		{
			if (key.keyValue == letter && key._state == state)
			{
				Assert.True(PlayerCommands.Click(key.name));
				return;
			}
		}
		Assert.Fail("no key " + letter);
	}

	static void Type(string letters)
	{
		foreach (char c in letters)
			Press(c.ToString());
	}

	/// <summary>
	/// Types the focused word's empty tiles and waits for the next word's focus.
	/// </summary>
	static void AnswerFocusedWord()
	{
		// Tiles already filled, for example through a crossing word, are skipped. The 1.5 s wait
		// lets focus move on to the next word.
		foreach (GameplayPuzzleLetter tile in Checker.FocusWord.LetterItems)
			if (tile.letterState == LETTER_STATE.EMPTY)
				Press(tile._trueLetter);
		EngineLoop.Run(1.5f);
	}

	/// <summary>
	/// Taps the first empty tile, then types each focused word until the result screen shows.
	/// </summary>
	static void Solve()
	{
		// Tapping the first empty tile gives the board a focused word. The loop stops after 20
		// words, so a puzzle that never completes ends at the result-screen assert instead of
		// looping forever.
		Game.Click(Board.PlacedPuzzleLetter.Find(t => t.letterState == LETTER_STATE.EMPTY).name);
		for (int i = 0; i < 20 && !GameController.Instance.currentPuzzleProgress.IsCompleted; i++)
			AnswerFocusedWord();
		EngineLoop.Run(5);
		Assert.Equal(MAIN_SCREEN_NAMES.RESULT_SCREEN, UI_Controller.Instance.CurrentView);
	}

	static PuzzleProgressModel Saved(string id)
	{
		PlayerPuzzleProgressModel saved = new PlayerPuzzleProgressModel();
		saved.LoadData();
		// No puzzle is passed, so this reads only what the fresh model loaded.
		return saved.GetPuzzleProgress(id, null);
	}

	[Fact]
	public void TheLevelListShowsEachPuzzleAndAnOpenLevelStartsItsPuzzle()
	{
		Game.ToMainMenu(20);
		OpenCategory();
		string screen = Game.Screen();
		Assert.Contains("Level_00/label_level_name: \"Sebutkan nama hewan peliharaan\"", screen);
		// Level 2 has one of six words answered and shows a play icon. Level 3 is locked, so
		// clicking it keeps the level list.
		Assert.Contains("Level_02/label_level_progress: \"1/6\"", screen);
		Assert.Contains("Level_02/icon_play", screen);
		Assert.Contains("Level_03/icon_locked", screen);
		Game.Click("Level_03");
		Assert.Equal(MAIN_SCREEN_NAMES.LEVEL_SELECT, UI_Controller.Instance.CurrentView);
		Game.Click("Level_01");
		Assert.Equal(MAIN_SCREEN_NAMES.GAME_PLAY, UI_Controller.Instance.CurrentView);
		Assert.Equal("MAIN_001_01", GameController.Instance.currentPuzzleProgress.original_puzzle_id);
		Assert.Contains("label_question: \"Sebutkan nama-nama warna\"", Game.Screen());
	}

	[Fact]
	public void FiveCompletedPuzzlesAskForAReviewAndEveryFourthListAnInterstitial()
	{
		Game.ToMainMenu(20);
		// Five completed puzzles make opening the category ask for a review. Answering yes then
		// yes opens the store link and sets the reviewed flag.
		Progress.total_completed_puzzle = 5;
		OpenCategory();
		Game.Click("yesButton");
		Assert.Contains("Header_REVIEW_GOOD", Game.Screen());
		Assert.Contains("[Application] OpenURL " + GameParam.AppStoreLink, World.Printed(() => Game.Click("yesButton")));
		Assert.True(Progress.IS_REVIEWED_THE_GAME);

		// The flag is cleared so the prompt appears again, and the no path leads to the support
		// email.
		Progress.IS_REVIEWED_THE_GAME = false;
		Game.Click("BtnBack");
		OpenCategory();
		Game.Click("noButton");
		Assert.Contains("[UserSupport] SendSupportEmail", World.Printed(() => Game.Click("yesButton")));

		string shown = "";
		// The four further openings are collected, and an interstitial is expected among them.
		for (int i = 0; i < 4; i++)
		{
			Game.Click("BtnBack");
			shown += World.Printed(OpenCategory);
		}
		Assert.Contains("[Ads] Interstitial shown", shown);
	}

	[Fact]
	public void CompletedLevelsAndTheFirstThreeUnsolvedOnesAreOpen()
	{
		Game.ToMainMenu(20);
		// With levels 0 and 2 done, the open levels are 0 and 2 plus the first three unsolved ones
		// (1, 3 and 4), so 5 and 6 stay locked.
		GameController.Instance.GetPuzzleProgress(Pemula(), 0).SetCompleted();
		GameController.Instance.GetPuzzleProgress(Pemula(), 2).SetCompleted();
		OpenCategory();
		List<UI_Item_LevelSelector> items = UnityEngine.Object.FindObjectOfType<UI_LevelSelect_Manager>().ChildList;
		Assert.Equal(new List<bool> { true, true, true, true, true, false, false }, items.ConvertAll(i => i.isUnLocked));
		Assert.True(items[2].icon_Completed.activeSelf);
	}

	[Fact]
	public void KeysFillTheFocusedWordAWrongAnswerIsMarkedAndTheRightOneFocusesTheNextWord()
	{
		Game.ToMainMenu(20);
		OpenLevel(0);
		// Tile_4_0 starts IKAN, and six keys are offered for it.
		Game.Click("Tile_4_0");
		GameplayPuzzleWord ikan = Checker.FocusWord;
		Assert.Equal("IKAN", ikan.WordAnswer);
		Assert.Equal(6, UnityEngine.Object.FindObjectsOfType<GameplayKeyboardItem>().Length);
		// Nothing is marked until the word is full. The full wrong answer KIAN is then marked on
		// its first tile.
		Type("KIA");
		Assert.DoesNotContain("/Wrong", Game.Screen());
		Type("N");
		Assert.Contains("Tile_4_0: \"K\"", Game.Screen());
		Assert.Contains("Tile_4_0/Wrong", Game.Screen());
		Assert.False(ikan.Progress.IsCompleted);
		// Pressing the selected keys takes the wrong letters back off the board before the right
		// answer is typed.
		foreach (char c in "KIAN")
			Press(c.ToString(), KeyboardState.SELECTED);
		Type("IKAN");
		EngineLoop.Run(1.5f);
		Assert.True(ikan.Progress.IsCompleted);
		Assert.Equal("KELINCI", Checker.FocusWord.WordAnswer);
	}

	[Fact]
	public void CrossingWordsShareOneTile()
	{
		Game.ToMainMenu(20);
		OpenLevel(0);
		// The words hold 33 letters, and each of the 6 crossings shares one tile, giving 27.
		Assert.Equal(27, Board.PlacedPuzzleLetter.Count);   // 33 letters, 6 crossings
		GameplayPuzzleLetter k = Board.PlacedPuzzleLetter.Find(t => t.name == "Tile_5_0");
		// Tile_5_0 is KELINCI's first letter and IKAN's K, so typing IKAN also fills KELINCI's
		// letter 0.
		Assert.Equal(new List<string> { "KELINCI", "IKAN" }, k.WordParents.ConvertAll(w => w.WordAnswer));
		Game.Click("Tile_4_0");
		Type("IKAN");
		Assert.Equal(LETTER_STATE.CORRECT, k.WordParents[0].Progress.LetterStateProgress[0]);
	}

	[Fact]
	public void AWordWhoseLastTileOpensThroughACrossingCountsAsCompleted()
	{
		Game.ToMainMenu(20);
		OpenLevel(0);
		Game.Click("Tile_4_0");
		for (int i = 0; i < 4; i++)   // IKAN, then KELINCI, BURUNG and KUCING focused in turn
			AnswerFocusedWord();
		// Three hint 1 uses open A, Y and A of AYAM. Its M is a MARMUT letter, so typing MARMUT's
		// open letters completes AYAM as well and brings up the result screen.
		Game.Click("Tile_0_2");
		for (int i = 0; i < 3; i++)
			Game.Click("btn_hint_1");   // A, Y, A of AYAM; its M crosses MARMUT
		Game.Click("Tile_3_3");
		Type("MAMT");
		EngineLoop.Run(5);
		Assert.Equal(MAIN_SCREEN_NAMES.RESULT_SCREEN, UI_Controller.Instance.CurrentView);
	}

	[Fact]
	public void ProgressIsSavedOnBackAReopenedPuzzleShowsItAndTheLastWordOpensTheResult()
	{
		Game.ToMainMenu(20);
		OpenLevel(1);
		// PUTIH runs down from Tile_9_0. Escape returns to the level list and is expected to save
		// its progress, as word index 4.
		Game.Click("Tile_9_0");
		Type("PUTIH");
		EngineLoop.Run(1.5f);
		Input.SimulateKeyDown(KeyCode.Escape);
		EngineLoop.Run(2);
		Assert.Equal(MAIN_SCREEN_NAMES.LEVEL_SELECT, UI_Controller.Instance.CurrentView);
		Assert.True(Saved("MAIN_001_01").word_progress[4].IsCompleted);

		Game.Click("Level_01");
		// Reopening the level shows the saved H at the foot of PUTIH.
		Assert.Contains("Tile_9_4: \"H\"", Game.Screen());
		Solve();
		Assert.Contains("btnNext/Label: \"Lanjut\"", Game.Screen());
		Assert.True(Saved("MAIN_001_01").IsCompleted);
	}

	[Fact]
	public void EachHintOnceAndNoHint1WithoutHints()
	{
		Game.ToMainMenu(20);
		OpenLevel(0);
		// Tile_5_1 belongs only to KELINCI, so KELINCI gets the focus.
		Game.Click("Tile_5_1");
		GameplayPuzzleWord kelinci = Checker.FocusWord;
		int hints = Progress.current_hints;
		Game.Click("btn_hint_1");
		Assert.Equal(LETTER_STATE.CORRECT, kelinci.LetterItems[0].letterState);
		Assert.Equal(hints - GameParam.HINT_COST, Progress.current_hints);

		// After hint 1 opened KELINCI's K, hint 2 leaves six keys for its six empty letters and
		// then disables itself.
		Game.Click("btn_hint_2");
		Assert.True(kelinci.Progress.IsRandomLetterRemoved);
		int keys = 0;
		foreach (GameplayKeyboardItem key in UnityEngine.Object.FindObjectsOfType<GameplayKeyboardItem>())
			if (key._state != KeyboardState.DELETED) keys++;
		Assert.Equal(6, keys);
		Assert.Contains("btn_hint_2: [button disabled]", Game.Screen());

		// Hint 3 is declined twice and the purchase path tried, which leaves the hint subscription
		// off. Accepting it opens three tiles and starts a cooldown.
		for (int i = 0; i < 2; i++)
		{
			Game.Click("btn_hint_3");
			Game.Click("noButton");
		}
		Game.Click("btn_hint_3");
		Game.Click("iapButton");
		Assert.False(Progress.IS_SUBSCRIBE_HINT);
		int solved = Board.PlacedPuzzleLetter.FindAll(t => t.letterState == LETTER_STATE.CORRECT).Count;
		Game.Click("btn_hint_3");
		Game.Click("yesButton");
		EngineLoop.Run(2);
		Assert.Equal(solved + 3, Board.PlacedPuzzleLetter.FindAll(t => t.letterState == LETTER_STATE.CORRECT).Count);
		Assert.Contains("btn_hint_3: [button disabled]", Game.Screen());
		Assert.Contains("Hint3CooldownLabel: \"01 : 5", Game.Screen());

		// AddHints(-100) clamps at 0, so hint 1 is disabled and clicking it spends nothing.
		GameController.Instance.AddHints(-100);
		Assert.Contains("btn_hint_1: [button disabled]", Game.Screen());
		Game.Click("btn_hint_1");
		Assert.Equal(0, Progress.current_hints);
	}

	[Fact]
	public void TheResultGivesAKeyOnNextTheCategoryBannerAndTheBonusHintsOnce()
	{
		Game.ToMainMenu(20);
		// With levels 0 to 5 done, solving level 6 completes the category and shows its banner.
		for (int i = 0; i < 6; i++)
			GameController.Instance.GetPuzzleProgress(Pemula(), i).SetCompleted();
		OpenLevel(6);
		Solve();
		Assert.Contains("CategoryCompleted/categoryName: \"Pemula\"", Game.Screen());

		// At the maximum, the free-hint video is refused with a capacity dialog. At 10 below the
		// maximum it adds SHOP_FREE_HINT_VALUE.
		GameController.Instance.AddHints(100);
		Game.Click("btnVideo");
		Assert.Contains("\"Jumlah hint kamu melebihi kapasitas\"", Game.Screen());
		Game.Click("okDialogButton");
		GameController.Instance.AddHints(-10);
		Game.Click("btnVideo");
		Assert.Equal(GameParam.DEFAULT_MAX_HINT_POINTS - 10 + GameParam.SHOP_FREE_HINT_VALUE, Progress.current_hints);

		int keys = Progress.current_keys, completed = Progress.total_completed_puzzle;
		// Next grants one key and counts one more completed puzzle.
		Game.Click("btnNext");
		EngineLoop.Run(2);
		Assert.Equal(keys + 1, Progress.current_keys);
		Assert.Equal(completed + 1, Progress.total_completed_puzzle);
		Assert.Equal(MAIN_SCREEN_NAMES.LEVEL_SELECT, UI_Controller.Instance.CurrentView);
	}

	[Fact]
	public void EveryThirdResultWithARewardReadyOffersKadoSaku()
	{
		Game.ToMainMenu(20);
		// A count of 2 makes this result the third one, so the reward offer replaces the video
		// button until the reward is granted.
		GameParam.DISPLAY_RESULT_SCREEN_COUNT = 2;
		OpenLevel(0);
		Solve();
		Assert.DoesNotContain("btnVideo", Game.Screen());
		string printed = World.Printed(() => Game.Click("btnKadosaku"));
		Assert.Contains("ShowIncentivizedReward " + GameParam.KS_INCENTIVE_ID + ": reward granted", printed);
		Assert.Contains("[Analytics] kadosaku", printed);
		Assert.Contains("btnVideo", Game.Screen());
	}

	[Fact]
	public void HintsRegenerateUpToTheMaximumAndPauseSavesThePuzzle()
	{
		Game.ToMainMenu(20);
		// The hints are set to two below the maximum. One regeneration period shows 19/20, and
		// three more periods stop at the maximum.
		GameController.Instance.AddHints(GameParam.DEFAULT_MAX_HINT_POINTS - 2 - Progress.current_hints);
		EngineLoop.Run(GameParam.HINT_REGEN_TIME);
		Assert.Contains("currentHint: \"19/20\"", Game.Screen());
		EngineLoop.Run(3 * GameParam.HINT_REGEN_TIME);
		Assert.Equal(GameParam.DEFAULT_MAX_HINT_POINTS, Progress.current_hints);

		OpenLevel(0);
		Game.Click("Tile_4_0");
		Type("IKAN");
		// A pause followed by one step writes the puzzle's progress, and IKAN is word index 4.
		EngineLoop.SendApplicationPause(true);
		EngineLoop.Step();
		Assert.True(Saved("MAIN_001_00").word_progress[4].IsCompleted);
	}

	[Fact]
	public void HintsRegeneratedWhileAwayAreAddedOnce()
	{
		Game.ToMainMenu(20);
		// With the hints at 5 and the quit time moved back five periods, resuming adds 5 to reach
		// 10. A second count would push the total past 10.
		GameController.Instance.AddHints(5 - Progress.current_hints);
		EngineLoop.SendApplicationPause(true);
		Progress.LastQuitTime = DateTime.UtcNow.AddSeconds(-5 * GameParam.HINT_REGEN_TIME).ToString("F");
		EngineLoop.SendApplicationPause(false);
		Assert.Equal(10, Progress.current_hints);
	}

	[Fact]
	public void APuzzleOfOneColumnIsSizedAndItsPoolsDeleteTheirObjects()
	{
		Game.ToMainMenu(20);
		// A copy of level 0 with a single vertical IKAN replaces the saved progress. One column is
		// expected to use the maximum cell size.
		PuzzleModel column = new PuzzleModel(Pemula().category_puzzles[0]);
		column.puzzle_words = new List<PuzzleWordModel> { new PuzzleWordModel("IKAN", Vector2.zero, PuzzleOrientation.VERTICAL) };
		GameController.Instance.player_puzzle_progress.SaveDataContainer["MAIN_001_00"] = new PuzzleProgressModel("MAIN_001_00", column);
		OpenLevel(0);
		Assert.Equal(Board.MaxCellSize, Board.ResizedCellSize);
		Assert.Contains("Tile_0_3: \"\"", Game.Screen());

		Game.Click("Tile_0_0");
		Assert.Contains("Key KIT_01", Game.Screen());
		// Deleting both pools is expected to remove every tile and key object from the screen.
		Board.PuzzleItemPool.DeleteAllPoolItem();
		UnityEngine.Object.FindObjectOfType<GameplayKeyboardGenerator>().DeleteAllPoolItem();
		Assert.DoesNotContain("Tile_0_3", Game.Screen());
		Assert.DoesNotContain("Key KIT_01", Game.Screen());
	}
}
