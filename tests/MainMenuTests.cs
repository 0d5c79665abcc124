/*
 * xUnit tests of the main menu. Each starts through Game.ToMainMenu with a key count, clicks
 * elements by name, runs the engine loop for a number of seconds or single steps, and checks the
 * screen dump, controller singletons and the scene's components. Tests about lasting changes load
 * a new PlayerProgressModel or PlayerSettingsModel from storage to see what was saved.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void TheStartButtonEntersTheMainMenuWithItsCategoriesAndTopBar()
	{
		Game.ToMainMenu(20);
		Assert.Equal(MAIN_SCREEN_NAMES.MAIN_MENU, UI_Controller.Instance.CurrentView);
		string screen = Game.Screen();
		Assert.Contains("MainCategory_00/category_name: \"Pemula\"", screen);
		Assert.Contains("MainCategory_01/category_lock/label_key_amount: \"15\"", screen);
		Assert.Contains("currentKeys: \"20\"", screen);
		// The hint counter reads as current over maximum, here 5/20.
		Assert.Contains("currentHint: \"5/20\"", screen);
		string timer = Object.FindObjectOfType<CommonTopUI>().hintTimer.text;
		// Three seconds of running must change the hint timer's text, so it counts while the menu
		// is shown.
		EngineLoop.Run(3);
		Assert.NotEqual(timer, Object.FindObjectOfType<CommonTopUI>().hintTimer.text);
	}

	[Fact]
	public void ALockedCategoryUnlocksWithEnoughKeysAndTheUnlockSurvivesARestart()
	{
		// Two keys more than the unlock costs, so 2 remain after unlocking.
		Game.ToMainMenu(GameParam.KEY_NEEDED_FOR_UNLOCK_CATEGORY + 2);
		Game.Click("MainCategory_01");
		Assert.Contains("Header_UNLOCK_CATEGORY_KEY", Game.Screen());
		Game.Click("yesButton");
		EngineLoop.Run(2);
		Assert.Equal(2, GameController.Instance.player_progress.current_keys);
		Assert.Contains("MainCategory_01/category_progress/label_category_progress: \"00%\"", Game.Screen());

		// Loaded from storage, so the unlock and the new key count are checked as saved.
		PlayerProgressModel saved = new PlayerProgressModel();
		saved.LoadData();
		Assert.Contains("MAIN_002", saved.unlocked_category_id);
		Assert.Equal(2, saved.current_keys);

		// Clicking the now unlocked category goes to its level select instead of the unlock
		// prompt.
		Game.Click("MainCategory_01");
		EngineLoop.Run(2);
		Assert.Equal(MAIN_SCREEN_NAMES.LEVEL_SELECT, UI_Controller.Instance.CurrentView);
		Assert.Equal("MAIN_002", PuzzleDatabase.Instance.currentSelectedCategory.category_id);

	}

	[Fact]
	public void TooFewKeysLeaveTheCategoryLocked()
	{
		// One key short: the game shows the refusal dialog, keeps all keys and unlocks nothing.
		Game.ToMainMenu(GameParam.KEY_NEEDED_FOR_UNLOCK_CATEGORY - 1);
		Game.Click("MainCategory_01");
		Game.Click("yesButton");
		Assert.Contains("_okDialogContent: \"Sayang sekali, Kunci kamu kurang\"", Game.Screen());
		Assert.Equal(GameParam.KEY_NEEDED_FOR_UNLOCK_CATEGORY - 1, GameController.Instance.player_progress.current_keys);
		Assert.Empty(GameController.Instance.player_progress.unlocked_category_id);
	}

	[Fact]
	public void BackClosesTheTopmostOverlayFirstThenAsksToQuit()
	{
		Game.ToMainMenu(20);
		Game.Click("BtnSettings");
		Game.Click("Btn_Credits");
		Assert.True(UI_Controller.Instance.View_Credits.IsShowing);
		// Escape closes only the topmost overlay, the credits, and leaves the settings open
		// beneath it.
		Input.SimulateKeyDown(KeyCode.Escape);
		EngineLoop.Run(1);
		Assert.False(UI_Controller.Instance.View_Credits.IsShowing);
		Assert.True(UI_Controller.Instance.View_Setting.IsShowing);
		Game.Click("BtnBlackScreen");
		Assert.False(UI_Controller.Instance.View_Setting.IsShowing);
		// Closing the overlays must not request a quit.
		Assert.False(EngineLoop.QuitRequested);

		// With no overlay left, Escape asks to quit and only yes sets QuitRequested.
		Input.SimulateKeyDown(KeyCode.Escape);
		EngineLoop.Run(1);
		Assert.Contains("Header_QUIT_GAME", Game.Screen());
		Game.Click("yesButton");
		Assert.True(EngineLoop.QuitRequested);
	}

	[Fact]
	public void TabsMoveBetweenTheDailyMainAndEventPanels()
	{
		Game.ToMainMenu(20);
		MainMenuScroll scroll = Object.FindObjectOfType<MainMenuScroll>();
		Game.Click("BtnPanel_Event");
		Assert.Equal(MainMenuState.EVENT_CATEGORY, scroll.currentState);
		// The event panel shows the fetch button and the main categories leave the screen dump.
		Assert.Contains("btnFetch", Game.Screen());
		Assert.DoesNotContain("MainCategory_00", Game.Screen());
		Game.Click("BtnPanel_Daily");
		Assert.Equal(MainMenuState.DAILY_CATEGORY, scroll.currentState);
		Game.Click("BtnPanel_Main");
		Assert.Contains("MainCategory_00", Game.Screen());
	}

	[Fact]
	public void SettingsFlipMusicSoundAndThemeAndSurviveARestart()
	{
		Game.ToMainMenu(20);
		GameController game = GameController.Instance;
		Game.Click("BtnSettings");
		Game.Click("Btn_Setting_Music");
		Game.Click("Btn_Setting_SFX");
		Game.Click("Toggle_Themes");
		// The theme toggle switches to the Dark set and applies its background color to the main
		// background.
		Assert.Same(game.ThemeHolder.Dark, GameParam.CurrentTheme);
		Assert.Equal(game.ThemeHolder.Dark.MAIN_BG, Object.FindObjectOfType<UI_AnchoringController>().main_bg.color);
		Assert.Contains("Btn_Setting_Music/Label: \"Musik OFF\"", Game.Screen());

		PlayerSettingsModel saved = new PlayerSettingsModel();
		saved.LoadData();
		// All three switches were turned off and are saved that way.
		Assert.False(saved.isMusic);
		Assert.False(saved.isSfx);
		Assert.False(saved.isLightTheme);
	}

	[Fact]
	public void TheFaqSwipesThroughItsNineTipsAndStartsAtTheFirstWhenReopened()
	{
		Game.ToMainMenu(20);
		Game.Click("BtnSettings");
		Game.Click("Btn_HowToPlay");
		FAQ_Scroll faq = Object.FindObjectOfType<FAQ_Scroll>();
		string first = faq.labelInfo.text;
		// Nine left swipes; the index stops at 8, the last of nine tips counted from zero, so the
		// ninth swipe leaves it there.
		for (int i = 1; i < 10; i++)
		{
			PlayerCommands.Run("swipe 600 300 100 300");
			Assert.Equal(System.Math.Min(i, 8), faq.currentIndex);
		}
		Assert.Contains("labelInfo: \"Teka teki harian", Game.Screen());
		Game.Click("btnClose");
		EngineLoop.Run(1);
		Assert.False(UI_Controller.Instance.View_FAQ.IsShowing);
		// A swipe after closing does not move the hidden list: it stays at 8.
		PlayerCommands.Run("swipe 100 300 600 300");
		Assert.Equal(8, faq.currentIndex);
		EngineLoop.Run(1);
		Game.Click("Btn_HowToPlay");
		// Reopening starts at the first tip again.
		Assert.Equal(0, faq.currentIndex);
		Assert.Contains("labelInfo: \"" + first + "\"", Game.Screen());
	}

	[Fact]
	public void TheCreditsScrollUntilTheTextIsDraggedAndClose()
	{
		Game.ToMainMenu(20);
		Game.Click("BtnSettings");
		Game.Click("Btn_Credits");
		EngineLoop.Run(2);
		Assert.Contains("Terima kasih telah bermain", Game.Screen());
		Transform text = UI_Controller.Instance.View_Credits.tweenPosition.transform;
		float y = text.localPosition.y;
		EngineLoop.Run(1);
		// The credits move by themselves over one second.
		Assert.NotEqual(y, text.localPosition.y);
		// After a drag the text stays where it is for the next five seconds.
		PlayerCommands.Run("drag textScroll 0 -100");
		y = text.localPosition.y;
		EngineLoop.Run(5);
		Assert.Equal(y, text.localPosition.y);
		Game.Click("btnReturn");
		Assert.DoesNotContain("Terima kasih telah bermain", Game.Screen());
	}

	[Fact]
	public void TheNewsPanOncePerIntervalAfterAutoPanIsStoppedAndRestarted()
	{
		Game.ToMainMenu(20);
		CustomScrollView news = Object.FindObjectOfType<CustomScrollView>();
		// Returns the index of the child sitting within one unit of x = 0, or -1 while the news is
		// between pages.
		System.Func<int> shown = delegate
		{
			for (int i = 0; i < news.Childs.Count; i++)
				if (Mathf.Abs(news.Childs[i].transform.localPosition.x) < 1) return i;
			return -1;
		};
		int page = shown();
		while (shown() == page || shown() < 0) EngineLoop.Run(0.1f);
		page = shown();
		EngineLoop.Run(2);
		news.SetAutoPan(false);
		news.SetAutoPan(true);
		// After stopping and restarting auto pan, 5.5 seconds move exactly one page, wrapping by
		// modulo: with three children, page 2 is followed by page 0.
		EngineLoop.Run(5.5f);
		Assert.Equal((page + 1) % news.Childs.Count, shown());
	}

	[Fact]
	public void ATapOnTheMainMenuAfterASnapLeavesTheButtonsUnlocked()
	{
		Game.ToMainMenu(20);
		Game.Click("BtnPanel_Daily");
		EngineLoop.Run(2);
		Game.Click("BtnPanel_Main");
		EngineLoop.Run(2);
		// A 10-unit swipe acts as a tap; for the next 30 frames buttons must stay pressable.
		PlayerCommands.Run("swipe 300 300 310 300");
		for (int i = 0; i < 30; i++)
		{
			EngineLoop.Step();
			Assert.True(UI_Controller.Instance.isCanPressButton);
		}
	}

	[Fact]
	public void AnEventsCountdownReadsAnEndTimeWithAUtcMarkerAsUtcOnADeviceNotInUtc()
	{
		string zone = System.Environment.GetEnvironmentVariable("TZ");
		// On Linux and macOS .NET takes the local zone from TZ; ClearCachedData makes
		// TimeZoneInfo.Local read it again. Jakarta is UTC+7, so a time read as local would be
		// seven hours off.
		System.Environment.SetEnvironmentVariable("TZ", "Asia/Jakarta");
		System.TimeZoneInfo.ClearCachedData();
		try
		{
			// The web folder is found four levels above the test output directory.
			Game.ToMainMenu(20, System.IO.Path.GetFullPath(System.IO.Path.Combine(System.AppContext.BaseDirectory, "../../../../stubs/web")));
			// Set after the boot, with the Z marker, so the panel builds its countdown from this
			// value.
			PuzzleDatabase.Instance.EventPuzzles[0].category_end_time = "2030-01-01T00:00:00Z";
			Game.Click("BtnPanel_Event");
			System.TimeSpan left = new System.DateTime(2030, 1, 1, 0, 0, 0, System.DateTimeKind.Utc) - System.DateTime.UtcNow;
			UI_Item_EventCategory item = PlayerCommands.Find("Event_" + PuzzleDatabase.Instance.EventPuzzles[0].category_name.Replace(" ", "")).GetComponent<UI_Item_EventCategory>();
			// "##" prints nothing for zero, so 0 hours gives "" and 5 gives "5".
			Assert.Equal(left.Hours.ToString("##"), item.timer_hour.text);
		}
		finally
		{
			System.Environment.SetEnvironmentVariable("TZ", zone);
			System.TimeZoneInfo.ClearCachedData();
		}
	}

	[Fact]
	public void TheUnlockPopUpShownAgainAfterAHideStartsTheLevelOnceOnOk()
	{
		Game.ToMainMenu(20);
		Game.Click("MainCategory_00");
		EngineLoop.Run(2);
		// Builds the pop-up by hand with the fields it uses: dialog, unlocked mark, OK button and
		// enter animation.
		UI_Pop_Unlock_Controller pop = new GameObject("PopUnlock").AddComponent<UI_Pop_Unlock_Controller>();
		pop.popUpDialog = new GameObject("popUpDialog");
		pop.unlocked = new GameObject("unlocked");
		pop.okButton = new GameObject("okButton").AddComponent<UIButton>();
		pop.enterAnimation = pop.gameObject.AddComponent<UIPlayTween>();
		int selected = 0;
		GameEvents.LevelSelectedHandler count = (category, index) => selected++;
		GameEvents.onLevelSelectedE += count;
		// Show, hide and show again, then one OK: the level-selected event must fire exactly once.
		pop.Show();
		pop.Hide();
		EngineLoop.Run(1);
		pop.Show();
		EngineLoop.Run(1);
		EventDelegate.Execute(pop.okButton.onClick);
		EngineLoop.Run(4);
		// Removed before the assertion, so other tests do not increment this counter.
		GameEvents.onLevelSelectedE -= count;
		Assert.Equal(1, selected);
	}

	[Fact]
	public void ACategoryWithMoreLevelsThanListItemsShowsEachLevel()
	{
		Game.ToMainMenu(20);
		System.Collections.Generic.List<PuzzleModel> puzzles = PuzzleDatabase.Instance.MainPuzzles[0].category_puzzles;
		// Repeats the second puzzle so the category has one more level, and the level list must
		// grow to match.
		puzzles.Add(puzzles[1]);
		Game.Click("MainCategory_00");
		EngineLoop.Run(2);
		Assert.Equal(MAIN_SCREEN_NAMES.LEVEL_SELECT, UI_Controller.Instance.CurrentView);
		UI_LevelSelect_Manager levels = Object.FindObjectOfType<UI_LevelSelect_Manager>();
		Assert.Equal(puzzles.Count, levels.ChildList.Count);
		Assert.Contains("Grid/Level(Clone)/label_level_name: \"Sebutkan nama-nama warna\"", Game.Screen());
	}
}
