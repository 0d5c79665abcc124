/*
 * Drives the older menu scene with player commands and reads back what is shown plus the
 * controller's window stack. Open rebuilds the world and the scene for each test, and Dispose
 * deactivates every root so static event handlers from one scene do not fire in the next. Run,
 * Shows and Stack keep each test as a script of clicks, waits, keys and swipes followed by checks.
 * Waits of about 0.5 s let enter and exit tweens finish, while shorter waits look at a window in
 * the middle of its exit. The last test builds its tween objects by hand instead of loading the
 * scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The older menu (player scene OldMenu): MenuUIController's window stack driven by
/// MenuButtonController through ScreenEventManager, the window managers' tweens, OptionManager,
/// and LevelItem's scene change to GameplayScene.
/// </summary>
public class OldMenuTests : IDisposable
{
	/// <summary>
	/// This is reassigned by every Open, so a test that opens the menu twice checks the second
	/// scene's controller.
	/// </summary>
	MenuUIController menu;

	/// <summary>
	/// Dispose runs first so roots left by an earlier Open in the same test are switched off before
	/// the world is reset. The single Step lets the loaded scene's objects start before the
	/// controller is looked up.
	/// </summary>
	void Open()
	{
		Dispose();
		World.Fresh();
		Scenes.RegisterAll();
		SceneManager.LoadScene("OldMenu");
		EngineLoop.Step();
		menu = UnityEngine.Object.FindObjectOfType<MenuUIController>();
	}

	// The static events keep their handlers across EngineLoop.Reset; turning the roots off unsubscribes them.
	public void Dispose()
	{
		// xUnit calls this after each test, and Open also calls it before every load.
		foreach (GameObject root in EngineLoop.Roots()) root.SetActive(false);
	}

	static void Run(params string[] lines)
	{
		// Each line is one command, such as "click name", "wait seconds", "key KeyName" or "swipe
		// x1 y1 x2 y2", and they run in order.
		foreach (string line in lines) PlayerCommands.Run(line);
	}

	static bool Shows(string path)
	{
		// The leading slash makes the name match from the start of a path segment, so
		// "StartWindow" cannot match inside a longer object name.
		return PlayerCommands.Screen().Contains("/" + path);
	}

	void Stack(params WindowName[] bottomUp)
	{
		// A Stack enumerates from the top down, so reversing it gives the order the windows were
		// opened. For example, Shop opened over Daily reads as (..., DailyScreen, Shop).
		List<WindowName> list = new List<WindowName>(menu.windowStack);
		list.Reverse();
		Assert.Equal(bottomUp, list);
	}

	[Fact]
	public void ButtonsOpenTheWindowsOptionAndShopOpenOverThemAndBackWalksTheStack()
	{
		Open();
		Assert.True(Shows("StartWindow/startButton"));
		Assert.False(Shows("TopBar/backButton"));

		Run("click startButton", "wait 0.5");
		Assert.True(Shows("CategoryWindow/Title") && Shows("TopBar/backButton") && Shows("MenuPanel/dailyPanelButton"));
		Assert.False(Shows("StartWindow"));
		// The shop opens over the daily window without a wait, and both stay visible while both
		// sit on the stack.
		Run("click dailyPanelButton", "wait 0.5", "click shopButton");
		Assert.True(Shows("DailyPuzzleWindow/Title") && Shows("ShopWindow/Title"));
		Assert.False(Shows("CategoryWindow"));
		Stack(WindowName.StartScreen, WindowName.CategoryScreen, WindowName.DailyScreen, WindowName.Shop);

		// The shop closes with no wait while the window under it stays, because only the top entry
		// is popped.
		Run("click backButton");
		Assert.False(Shows("ShopWindow"));
		Assert.True(Shows("DailyPuzzleWindow/Title"));
		Run("key Escape", "wait 0.5");
		Assert.True(Shows("CategoryWindow/Title"));
		Assert.False(Shows("DailyPuzzleWindow"));
		Run("click sponsorPanelButon", "wait 0.5", "click optionButton");
		Assert.True(Shows("SponsorPuzzleWindow/Title") && Shows("OptionWindow/Title"));
		Run("click backButton");
		Assert.False(Shows("OptionWindow"));
		// With the options closed, the next back pops the sponsor window and leaves the start and
		// category screens on the stack.
		Run("click backButton", "wait 0.5");
		Assert.True(Shows("CategoryWindow/Title"));
		Stack(WindowName.StartScreen, WindowName.CategoryScreen);
		// Switching panels straight from sponsor to category replaces the shown window instead of
		// stacking it.
		Run("click sponsorPanelButon", "click categoryPanelButton", "wait 0.5");
		Assert.True(Shows("CategoryWindow/Title"));
		Assert.False(Shows("SponsorPuzzleWindow"));
	}

	[Fact]
	public void BackClosesTheLevelWindowToCategoriesAndTheCategoriesToStartAfterTheirExitTweens()
	{
		Open();
		Run("click startButton", "wait 0.5");
		Run("click CategoryItem", "wait 0.5");
		Assert.True(Shows("LevelWindow/Level2/levelLabel"));
		Assert.False(Shows("MenuPanel") || Shows("CategoryWindow"));

		// 0.1 s into the exit tween the level window is still shown, and it is gone after 0.3 s
		// more.
		Run("key Escape", "wait 0.1");
		Assert.True(Shows("LevelWindow/Title"));
		Run("wait 0.3");
		Assert.False(Shows("LevelWindow"));
		Assert.True(Shows("CategoryWindow/Title") && Shows("MenuPanel/categoryPanelButton"));
		Stack(WindowName.StartScreen, WindowName.CategoryScreen);

		Run("click backButton", "wait 0.1");
		Assert.True(Shows("CategoryWindow/Title"));
		Run("wait 0.3");
		Assert.True(Shows("StartWindow/startButton"));
		Assert.False(Shows("CategoryWindow") || Shows("TopBar") || Shows("MenuPanel"));

		// The enter group plays again on the next open: the window fades in from the exit's alpha 0.
		Run("click startButton", "wait 0.5");
		Assert.True(Shows("CategoryWindow/Title"));
	}

	[Fact]
	public void HorizontalSwipesMoveBetweenCategorySponsorAndDaily()
	{
		Open();
		// Dragging from x 400 to 100 (right to left) moves from categories to sponsor, and left to
		// right moves toward daily.
		Run("click startButton", "wait 0.5", "swipe 400 300 100 300", "wait 0.5");
		Assert.True(Shows("SponsorPuzzleWindow/Title"));
		Run("swipe 100 300 400 300", "wait 0.5");
		Assert.True(Shows("CategoryWindow/Title"));
		Run("swipe 100 300 400 300", "wait 0.5");
		Assert.True(Shows("DailyPuzzleWindow/Title"));
		Run("swipe 400 300 100 300", "wait 0.5");
		Assert.True(Shows("CategoryWindow/Title"));
		// Steeper than 30 degrees from horizontal is no swipe.
		Run("swipe 400 300 300 500", "wait 0.5");
		Assert.True(Shows("CategoryWindow/Title"));
		// An ignored swipe pushes nothing, so the category screen stays on top.
		Assert.Equal(WindowName.CategoryScreen, menu.windowStack.Peek());
	}

	[Fact]
	public void OptionButtonsOpenTheirWindowsAndBackClosesThemThenTheOptions()
	{
		Open();
		Run("click startButton", "wait 0.5", "click optionButton", "click tutorialButton");
		Assert.True(Shows("TutorialWindow/Title") && Shows("CategoryWindow/Title"));
		Run("click backButton");
		Assert.False(Shows("TutorialWindow"));
		Assert.True(Shows("OptionWindow/Title"));
		Run("click creditButton", "click contactButton");
		Assert.True(Shows("CreditWindow/Title") && Shows("ContactUsWindow/Title"));
		Run("key Escape");
		Assert.False(Shows("CreditWindow") || Shows("ContactUsWindow"));
		Run("key Escape");
		Assert.False(Shows("OptionWindow"));

		Open();
		// The path is needed because a shopButton also exists in the menu panel. The home button
		// then clears every window back to the start screen.
		Run("click startButton", "wait 0.5", "click optionButton", "click OptionWindow/shopButton");
		Assert.True(Shows("ShopWindow/Title"));
		Run("click homeButton");
		Assert.True(Shows("StartWindow/startButton"));
		Assert.False(Shows("OptionWindow") || Shows("ShopWindow") || Shows("TopBar"));
	}

	[Fact]
	public void ALevelItemPlaysItsExitTweenThenLoadsGameplaySceneWhoseMenuButtonLoadsTheMenuByNumber()
	{
		Open();
		Run("click startButton", "wait 0.5");
		// 0.1 s into the level item's exit tween the scene has not changed yet, and the load
		// happens once the tween ends.
		Run("click CategoryItem", "wait 0.5", "click Level2", "wait 0.1");
		Assert.True(Shows("Level2/levelLabel"));
		Assert.Equal("OldMenu", SceneManager.GetActiveScene().name);
		Run("wait 0.3");
		Assert.Equal("GameplayScene", SceneManager.GetActiveScene().name);
		Assert.NotNull(PlayerCommands.Find("GameplayScene/Title"));

		Run("click BtnMenu");
		Assert.Equal(OldMenuScene.BuildIndex, SceneManager.GetActiveScene().buildIndex);
		Assert.True(Shows("StartWindow/startButton"));
	}

	[Fact]
	public void ALevelItemIgnoresPressesWhileTheUIControllerBlocksButtons()
	{
		Open();
		Run("click startButton", "wait 0.5");
		Run("click CategoryItem", "wait 0.5");
		// With buttons blocked, the level press is ignored even after a full second, and the menu
		// scene stays.
		UI_Controller.Instance.SettBackButtonState(false);
		Run("click Level1", "wait 1");
		Assert.Equal("OldMenu", SceneManager.GetActiveScene().name);
		Assert.True(Shows("Level1/levelLabel"));
	}

	[Fact]
	public void BackFromACategoryReachedBySwipingBackShowsTheWindowSwipedFrom()
	{
		Open();
		// Swiping to daily and back to categories pushes each window, so back returns to daily and
		// a second back returns to categories.
		Run("click startButton", "wait 0.5", "swipe 100 300 400 300", "wait 0.5", "swipe 400 300 100 300", "wait 0.5");
		Run("click backButton", "wait 0.5");
		Assert.True(Shows("DailyPuzzleWindow/Title"));
		Assert.False(Shows("CategoryWindow"));
		Stack(WindowName.StartScreen, WindowName.CategoryScreen, WindowName.DailyScreen);
		Run("key Escape", "wait 0.5");
		Assert.True(Shows("CategoryWindow/Title"));
		Stack(WindowName.StartScreen, WindowName.CategoryScreen);
	}

	[Fact]
	public void ATweenPlayerTurnedOffReversesItsOwnGroupOfTheSharedTween()
	{
		// Two players under one UIPlayTween each own one tween group, group 1 scaling and group 2
		// moving.
		World.Fresh();
		GameObject window = new GameObject("Window");
		window.AddComponent<UIPlayTween>();
		TweenScale grow = window.AddComponent<TweenScale>();
		grow.tweenGroup = 1;
		grow.to = new Vector3(2, 2, 2);
		TweenPosition move = window.AddComponent<TweenPosition>();
		move.tweenGroup = 2;
		move.to = new Vector3(100, 0, 0);
		// The tweens start disabled so only the players set them going.
		grow.enabled = move.enabled = false;
		falseUIPlayTweenPlayer[] players = new falseUIPlayTweenPlayer[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject player = new GameObject("Player" + i);
			// The child stays inactive until tweenGroupp is set, so the player's enable step
			// already sees its group.
			player.SetActive(false);
			player.transform.SetParent(window.transform);
			players[i] = player.AddComponent<falseUIPlayTweenPlayer>();
			players[i].tweenGroupp = i + 1;
			player.SetActive(true);
		}
		EngineLoop.Run(2);
		// Turning off the group 1 player reverses only the scale back to one, while the group 2
		// move stays at x 100.
		players[0].enabled = false;
		EngineLoop.Run(2);
		Assert.Equal(Vector3.one, window.transform.localScale);
		Assert.Equal(new Vector3(100, 0, 0), window.transform.localPosition);
	}
}
