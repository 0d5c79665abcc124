/*
 * Drives navigation between the main screens, which MainViews indexes by their MAIN_SCREEN_NAMES
 * value, and the settings, shop, credits and FAQ overlays. A screen change hides the current view
 * and shows the target from the hide callback. Only after that does it update LastView and
 * CurrentView and reopen input. isCanPressButton stays false in between, so back and menu presses
 * are dropped. Back comes from Escape or the back-button event; it closes the topmost overlay or
 * dialog, or else steps to the screen one enum value lower. Instance finds the scene's controller
 * lazily, and other classes read ScreenWidth and the input flag through it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Controller : MonoBehaviour
{
	private static UI_Controller _instance;

	/// <summary>
	/// Input gate, false while a screen transition runs. OnBack and the On* button handlers check
	/// it.
	/// </summary>
	public bool isCanPressButton;

	public MAIN_SCREEN_NAMES LastView;

	public MAIN_SCREEN_NAMES CurrentView;

	public int ScreenWidth;

	/// <summary>
	/// Indexed by casting MAIN_SCREEN_NAMES to int, so the array order must match the enum values.
	/// </summary>
	public BaseUIView[] MainViews;

	public UI_Pop_Settings_Controller View_Setting;

	public UI_Shop_Controller View_Shop;

	public UI_Pop_Credits_Controller View_Credits;

	public FAQ_Window View_FAQ;

	public TutorialController tutorialController;

	/// <summary>
	/// Set by each HideCurrentAndShowView call and read again inside its hide and show callbacks.
	/// </summary>
	private BaseUIView hide_view;

	private BaseUIView show_view;

	public static UI_Controller Instance
	{
		get
		{
			// Looked up with FindObjectOfType on first access and cached, so the lookup is null if
			// the scene has no controller.
			if (!_instance)
			{
				_instance = UnityEngine.Object.FindObjectOfType<UI_Controller>();
			}
			return _instance;
		}
	}

	private void Start()
	{
		isCanPressButton = true;
	}

	/// <summary>
	/// Subscribes while enabled and unsubscribes in OnDisable, so a disabled controller ignores
	/// puzzle-completion, back and auto-hide banner events.
	/// </summary>
	private void OnEnable()
	{
		GameEvents.onCompletedPuzzleE += OnPuzzleCompleted;
		UI_Event.OnButtonBackE += OnBack;
		UI_Event.OnAutoHideBannerE += UI_Event_OnAutoHideBannerE;
	}

	private void OnDisable()
	{
		GameEvents.onCompletedPuzzleE -= OnPuzzleCompleted;
		UI_Event.OnButtonBackE -= OnBack;
		UI_Event.OnAutoHideBannerE -= UI_Event_OnAutoHideBannerE;
	}

	private void UI_Event_OnAutoHideBannerE()
	{
		// Banner ads are hidden on auto-hide only while the gameplay screen is current.
		if (CurrentView == MAIN_SCREEN_NAMES.GAME_PLAY)
		{
			TTS_PlatformEvents.HideBannerAds();
		}
	}

	private void Update()
	{
		// Escape, which is also the Android back key in Unity, takes the same OnBack path as the
		// on-screen back button.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnBack();
		}
	}

	/// <summary>
	/// Transitions call this with false when they start and with true once the target view has
	/// shown.
	/// </summary>
	public void SettBackButtonState(bool state)
	{
		isCanPressButton = state;
		if (isCanPressButton)
		{
			DebugLog("SetButtonState " + isCanPressButton, "magenta");
		}
		else
		{
			DebugLog("SetButtonState " + isCanPressButton);
		}
	}

	private void OnBack()
	{
		// The previous screen is the enum value one below the current one. For example, a current
		// value of 3 targets 2, while a current value of 0 gives -1 and back does nothing.
		int backScreen = (int)(CurrentView - 1);
		if (backScreen < 0)
		{
			backScreen = 0;
			return;
		}
		else
		{
			if (!isCanPressButton)
			{
				DebugLog("DONT SPAM BACK BUTTON", "yellow");
				return;
			}
			UI_Event.PlaySfx(SFXState.button_negative);
			// Overlays close in a fixed order: an open dialog, then FAQ, credits, settings and
			// shop. Each closes on its own and returns without changing screens.
			if (UI_Pop_PopDialog_Controller.Instance.isPopDialogShowed)
			{
				UI_Pop_PopDialog_Controller.Instance.ForceHideDialog();
				return;
			}
			// While the gameplay tutorial is shown, back stops here after only playing the sound.
			if (tutorialController.isGameplayTutorialShown)
			{
				return;
			}

			if (View_FAQ.IsShowing)
			{
				View_FAQ.Hide();
				return;
			}
			if (View_Credits.IsShowing)
			{
				View_Credits.Hide(null);
				return;
			}
			if (View_Setting.IsShowing)
			{
				View_Setting.Hide(null);
				return;
			}
			if (View_Shop.IsShowing)
			{
				View_Shop.Hide(null);
				// OnShop forces the back button visible even on the main menu, so closing the shop
				// restores the right visibility.
				UpdateBackButton();
				return;
			}
			if (CurrentView == MAIN_SCREEN_NAMES.MAIN_MENU)
			{
				// On the main menu, back asks through a quit dialog whose confirm callback calls
				// Application.Quit.
				UI_Pop_PopDialog_Controller.Instance.ShowPopUpDialog(POP_TYPE.QUIT_GAME, delegate
				{
					Application.Quit();
				}, null, true);
				return;
			}
			if (CurrentView == MAIN_SCREEN_NAMES.GAME_PLAY)
			{
				// In daily mode, back from gameplay goes to the main menu instead of the screen
				// just below gameplay.
				if (PuzzleDatabase.Instance.GetCurrentGameMode == GAME_MODE.DAILY)
				{
					backScreen = (int)MAIN_SCREEN_NAMES.MAIN_MENU;
				}
				// Leaving gameplay by back saves player and puzzle progress, then reports an
				// end-of-play analytic with status QUIT.
				GameController.Instance.SavePlayerProgress();
				GameController.Instance.SavePuzzleProgress();
				Dictionary<string, object> dicEvent = new Dictionary<string, object>();
				dicEvent.Add("storyID", PuzzleDatabase.Instance.GetCurrentGameMode);
				dicEvent.Add("categoryID", PuzzleDatabase.Instance.currentSelectedCategory.category_id);
				dicEvent.Add("categoryName", PuzzleDatabase.Instance.currentSelectedCategory.category_name);
				dicEvent.Add("puzzlesCompleted", GameController.Instance.currentPuzzleProgress.IsCompleted);
				dicEvent.Add("hintLeft", GameController.Instance.player_progress.current_hints);
				dicEvent.Add("statusEND", StatusENDEnum.QUIT.ToString());
				UI_Event.PushAnalytic(GAME_ANALYTIC.T04_END_PLAY, dicEvent);
			}
		}
		MAIN_SCREEN_NAMES targetView = (MAIN_SCREEN_NAMES)backScreen;
		// The result screen always goes back to level select, not to the screen one value below
		// it.
		if (CurrentView == MAIN_SCREEN_NAMES.RESULT_SCREEN)
		{
			targetView = MAIN_SCREEN_NAMES.LEVEL_SELECT;
		}
		HideCurrentAndShowView(targetView);
	}

	private void UpdateBackButton()
	{
		if (CurrentView == MAIN_SCREEN_NAMES.MAIN_MENU)
		{
			UI_Event.ShowBackButton(false);
		}
		else
		{
			UI_Event.ShowBackButton(true);
		}
	}

	private void OnPuzzleCompleted()
	{
		GoToView(MAIN_SCREEN_NAMES.RESULT_SCREEN);
	}

	/// <summary>
	/// PlatformCache runs on every call, even ignored ones. NONE and the current screen are
	/// ignored. Main menu and level select show banner ads before the transition starts.
	/// </summary>
	public void GoToView(MAIN_SCREEN_NAMES targetView)
	{
		TTS_PlatformEvents.PlatformCache();
		if (targetView == MAIN_SCREEN_NAMES.NONE)
		{
			return;
		}
		if (targetView == CurrentView)
		{
			return;
		}
		if (targetView == MAIN_SCREEN_NAMES.MAIN_MENU || targetView == MAIN_SCREEN_NAMES.LEVEL_SELECT)
		{
			TTS_PlatformEvents.ShowBannerAds();
		}
		HideCurrentAndShowView(targetView);
	}

	/// <summary>
	/// Hide and show run in sequence through callbacks, so state is updated only after the target
	/// has fully shown. Until then CurrentView still names the old screen and input stays blocked.
	/// </summary>
	private void HideCurrentAndShowView(MAIN_SCREEN_NAMES targetView)
	{
		DebugLog("HideCurrentAndShowView , Hide : " + CurrentView + " , Show : " + targetView, "cyan", base.gameObject);
		hide_view = MainViews[(int)CurrentView];
		show_view = MainViews[(int)targetView];
		// For the main menu the back button is hidden at once instead of waiting for
		// UpdateBackButton in the show callback.
		if (targetView == MAIN_SCREEN_NAMES.MAIN_MENU)
		{
			UI_Event.ShowBackButton(false);
		}
		SettBackButtonState(false);
		hide_view.Hide(delegate
		{
			DebugLog("On Hide " + hide_view + " Complete", "yellow", base.gameObject);
			show_view.Show(delegate
			{
				DebugLog("On Show " + show_view + " Complete", "lime", base.gameObject);
				SettBackButtonState(true);
				LastView = CurrentView;
				CurrentView = targetView;
				UpdateBackButton();
			});
		});
	}

	/// <summary>
	/// Shows a first screen without hiding anything. It then does the same post-show updates as a
	/// transition, initializes the puzzle for gameplay, shows banners once the gameplay tutorial is
	/// complete, and may open a starter dialog on the main menu.
	/// </summary>
	public void EnterFromStart(MAIN_SCREEN_NAMES screen)
	{
		MainViews[(int)screen].Show(delegate
		{
			TTS_PlatformEvents.PlatformCache();
			DebugLog("EnterMainMenu Complete", "lime", base.gameObject);
			SettBackButtonState(true);
			LastView = CurrentView;
			CurrentView = screen;
			UpdateBackButton();
			if (screen == MAIN_SCREEN_NAMES.GAME_PLAY)
			{
				GameEvents.InitializePuzzle();
			}
			if (GameController.Instance.player_progress.IS_GAMEPLAY_TUTORIAL_COMPLETED)
			{
				TTS_PlatformEvents.ShowBannerAds();
			}
			if (screen == MAIN_SCREEN_NAMES.MAIN_MENU && tutorialController.IsTutorialCompleted(MAIN_MENU_TUTORIAL_STATE.MAIN))
			{
				StarterDialog();
			}
		});
	}

	private void StarterDialog()
	{
		// Range(0, 10) yields 0 to 9, so roll > 5 (6 to 9) happens 4 times in 10. In that branch
		// an active event wins over the starter pack; otherwise an unowned starter pack wins over
		// the event. If neither applies, nothing shows.
		int roll = UnityEngine.Random.Range(0, 10);
		if (roll > 5)
		{
			if (PuzzleDatabase.Instance.EventPuzzles.Count > 0)
			{
				UI_Event.OnShowActiveEvent();
			}
			else if (!GameController.Instance.player_progress.IS_HAVE_STARTER_PACK)
			{
				UI_Event.OnShowStarterPack();
			}
		}
		else if (!GameController.Instance.player_progress.IS_HAVE_STARTER_PACK)
		{
			UI_Event.OnShowStarterPack();
		}
		else if (PuzzleDatabase.Instance.EventPuzzles.Count > 0)
		{
			UI_Event.OnShowActiveEvent();
		}
	}

	/// <summary>
	/// Uses the same hide-then-show sequence with local variables. It first reports the T3 analytic
	/// and hides banners, and it initializes the puzzle only after the gameplay view has shown.
	/// </summary>
	public void GoToGameView()
	{
		DebugLog("GoToGameView");
		PushAnalyticT3();
		TTS_PlatformEvents.HideBannerAds();
		MAIN_SCREEN_NAMES targetView = MAIN_SCREEN_NAMES.GAME_PLAY;
		DebugLog("HideCurrentAndShowView , Hide : " + CurrentView + " , Show : " + targetView, "orange", base.gameObject);
		BaseUIView hide_View = MainViews[(int)CurrentView];
		BaseUIView show_View = MainViews[(int)targetView];
		SettBackButtonState(false);
		hide_View.Hide(delegate
		{
			DebugLog("On Hide " + targetView + " Complete , Show ", "yellow", base.gameObject);
			show_View.Show(delegate
			{
				DebugLog("Show " + show_View + " Complete", "lime", base.gameObject);
				SettBackButtonState(true);
				LastView = CurrentView;
				CurrentView = targetView;
				UpdateBackButton();
				GameEvents.InitializePuzzle();
			});
		});
	}

	public void OnSettings()
	{
		if (isCanPressButton)
		{
			UI_Event.PlaySfx(SFXState.button_positive);
			if (!View_Setting.IsShowing)
			{
				View_Setting.Show(null);
			}
		}
	}

	public void OnHome()
	{
		if (isCanPressButton)
		{
			// Settings and shop are hidden unconditionally; navigation home happens only when
			// another screen is current.
			View_Setting.Hide(null);
			View_Shop.Hide(null);
			UI_Event.PlaySfx(SFXState.button_positive);
			if (CurrentView != MAIN_SCREEN_NAMES.MAIN_MENU)
			{
				GoToView(MAIN_SCREEN_NAMES.MAIN_MENU);
			}
		}
	}

	public void OnShop()
	{
		// The shop opens over the current screen without changing CurrentView, and the back button
		// is forced visible so back can close it.
		if (isCanPressButton && !View_Shop.IsShowing)
		{
			UI_Event.PlaySfx(SFXState.button_positive);
			View_Setting.Hide(null);
			View_Shop.Show(null);
			UI_Event.ShowBackButton(true);
		}
	}

	public void OnCredits()
	{
		if (isCanPressButton)
		{
			UI_Event.PlaySfx(SFXState.button_positive);
			View_Credits.Show(null);
		}
	}

	public void OnFAQ()
	{
		if (isCanPressButton)
		{
			UI_Event.PlaySfx(SFXState.button_positive);
			View_FAQ.Show();
		}
	}

	private void PushAnalyticT3()
	{
		TTS_PlatformEvents.PushAnalyticT3(GameController.Instance.prevPuzzleProgressStatus);
	}

	public void DebugLog(string msg, string targetcolor = "white", GameObject target = null)
	{
	}
}
