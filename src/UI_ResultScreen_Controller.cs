/*
 * Shows the level-complete screen. ShowAction plays a voice line, chooses between the hint-video
 * button and the KadoSaku button, saves progress and starts ShowingResultSequences. That coroutine
 * plays the enter tween; if the whole category is done it adds a category banner and a 2.5 s
 * pause; then it plays the level banner and buttons and fires the show callback. Next logs an
 * end-of-play event, records the puzzle and routes to the main menu or level select. HideAction
 * plays the exit tween, then restores background music and hides the banners before the hide
 * callback.
 */
using UnityEngine;
using System.Collections;
using Fentaza.Ads;
using System.Collections.Generic;
public class UI_ResultScreen_Controller : BaseUIView {
	public UIButton btnNext;
	public UIButton btnVideo;
	public UIButton btnKadosaku;
	public UILabel categoryName;
	[Header ("Animation Tween")]
	public UIPlayTween _EnterResultScreen;
	public UIPlayTween _CategoryCompleted;
	public UIPlayTween _LevelCompleted;
	public UIPlayTween _ButtonTweens;
	public UIPlayTween _ExitResultScreen;

	/// <summary>
	/// Kept so the coroutine can call it once the buttons have appeared, not when ShowAction
	/// returns.
	/// </summary>
	System.Action _show_callback;
	System.Action _hide_callback;
	bool hasAlreadyWatchBonusVideo;
	RESULT_MODE current_mode;

	void Start(){
		_show_callback = null;
		_hide_callback = null;
		current_mode = RESULT_MODE.PER_LEVEL;

		btnNext.onClick.Add (new EventDelegate (OnNext));
		btnVideo.onClick.Add (new EventDelegate (OnVideoAds));
		btnKadosaku.onClick.Add (new EventDelegate (OnKadosaku));

		UI_Event.OnGameObjectPosition (btnNext.transform, BUTTON_TUTORIAL.RESULT_NEXT);
	}

	void OnNext(){
		if (UI_Controller.Instance.isCanPressButton) {
			// Stops ShowingResultSequences, so a pending show callback or music switch does not
			// run after leaving.
			StopAllCoroutines ();
			UI_Event.PlaySfx (SFXState.button_positive);

			PushAnalytic_EndPlay ();
			GameController.Instance.player_progress.AddCompletedPuzzle ();

			// While the tutorial is unfinished, this completion marks it done and returns to the
			// main menu. Otherwise training mode goes to the main menu and every other mode goes
			// to level select.
			if (!GameController.Instance.player_progress.IS_GAMEPLAY_TUTORIAL_COMPLETED) {
				GameEvents.OnGameplayTutorialCompleted ();
				UI_Controller.Instance.GoToView (MAIN_SCREEN_NAMES.MAIN_MENU);
			} else {
				if (PuzzleDatabase.Instance.GetCurrentGameMode == GAME_MODE.TRAINING_MODE) {
					UI_Controller.Instance.GoToView (MAIN_SCREEN_NAMES.MAIN_MENU);
				} else {
					UI_Controller.Instance.GoToView (MAIN_SCREEN_NAMES.LEVEL_SELECT);
				}
			}
		}
	}

	void OnKadosaku(){
		if (UI_Controller.Instance.isCanPressButton) {
			PushAnalytic_ClickLog ();
			// After a press, the KadoSaku button is swapped for the hint-video button on this
			// screen.
			btnVideo.gameObject.SetActive (true);
			btnKadosaku.gameObject.SetActive (false);
			TTS_PlatformEvents.KadoSakuAnalytic (SourceKSEnum.FINISH_3LEVELS, FeedbackKSEnum.ON_REQUEST, StateKSEnum.KS_REQUEST);
			TTS_PlatformEvents.ShowKadoSaku (null, null);
		}
	}

	void OnVideoAds(){
		// Hint capacity is checked before the input lock and ad readiness, so a full hint count
		// shows its message even while buttons are locked.
		if (GameController.Instance.isCanAddHint ()) {
			if (UI_Controller.Instance.isCanPressButton) {
				UI_Event.PlaySfx (SFXState.button_positive);
				if (TTAds.RewardedVideo.IsRewardedVideoReady == true) {
					UI_Event.ShowVideoAds (SourceAdsEnum.ADS_FREEHINT, OnVideoAdsSuccess, OnVideoAdsFailed);
				} else {
					UI_Pop_PopDialog_Controller.Instance.ShowOkDialog ("Maaf, hint ini belum siap...\nCoba cek kembali koneksi internet anda", "Ok");
				}
			}
		} else {
			UI_Pop_PopDialog_Controller.Instance.ShowOkDialog ("Jumlah hint kamu melebihi kapasitas", "Ok");
		}
	}

	void OnVideoAdsSuccess(){
		GameController.Instance.AddHints (GameParam.SHOP_FREE_HINT_VALUE);
		// The button stays hidden until SetBonusButton runs on the next show, so this screen gives
		// one video reward.
		btnVideo.gameObject.SetActive (false);
	}

	void OnVideoAdsFailed(){ 
		
	}

	public override void ShowAction (System.Action callback)
	{
		Debug.Log (name+" Show Result Screen");

		UI_Event.PlayVoice (VoiceState.voice_correct);
		SetBonusButton ();

		GameController.Instance.SavePlayerProgress ();
		GameController.Instance.SavePuzzleProgress ();
		_show_callback = callback;
		StartCoroutine (ShowingResultSequences ());
	}

	IEnumerator ShowingResultSequences(){
		AudioController.StopMusic();
		_EnterResultScreen.Play (true);
		yield return new WaitForSeconds (0.2f);

		hasAlreadyWatchBonusVideo = false;

		if (GameController.Instance.IsCurrentCategoryCompleted) {

			categoryName.text = PuzzleDatabase.Instance.currentSelectedCategory.category_name;
			current_mode = RESULT_MODE.PER_CATEGORY;
			_CategoryCompleted.Play (true);

			yield return new WaitForSeconds (2.5f);


		} else {

			current_mode = RESULT_MODE.PER_LEVEL;
		}


		_LevelCompleted.Play (true);
		yield return new WaitForSeconds (0.5f);

		_ButtonTweens.Play (true);
		UI_Event.PlaySfx (SFXState.sfx_result_fanfare);

		if (_show_callback != null) {
			_show_callback ();
		}

		// For a category finish only, the loop music starts 2 s after the buttons appear,
		// replacing the silence from StopMusic at the start.
		if (current_mode == RESULT_MODE.PER_CATEGORY) {
			yield return new WaitForSeconds (2.0f);
			UI_Event.PlayMusic (MusicState.ResultScreen_Loop);
		}
	}

	public override void HideAction (System.Action callback)
	{
		_hide_callback = callback;
		_ExitResultScreen.onFinished.Clear ();
		_ExitResultScreen.onFinished.Add (new EventDelegate (() => {
			OnHideComplete ();
		}));
		_ExitResultScreen.Play (true);	
	}

	/// <summary>
	/// Runs only when the exit tween ends. It deactivates the tween targets of both banners and the
	/// buttons.
	/// </summary>
	void OnHideComplete(){
		UI_Event.PlayMusic (MusicState.TTSTrivia_BGM);
		_CategoryCompleted.tweenTarget.SetActive (false);
		_LevelCompleted.tweenTarget.SetActive (false);
		_ButtonTweens.tweenTarget.SetActive (false);

		if (_hide_callback != null) {
			_hide_callback ();
		}
	}

	/// <summary>
	/// Counts result screens in a static counter. On the third or later screen, if a KadoSaku
	/// reward is ready, the count resets to 0 and that button replaces the video button. For
	/// example, counts 1 and 2 show the video. At 3 with no reward ready, a FAILED analytic is sent
	/// and the count keeps growing, so each later screen tries again.
	/// </summary>
	void SetBonusButton(){

		GameParam.DISPLAY_RESULT_SCREEN_COUNT += 1;
		if (GameParam.DISPLAY_RESULT_SCREEN_COUNT >= 3 && TTS_PlatformEvents.IsKadoSakuRewardReady()) {

			GameParam.DISPLAY_RESULT_SCREEN_COUNT = 0;
			btnVideo.gameObject.SetActive (false);
			btnKadosaku.gameObject.SetActive (true);
			TTS_PlatformEvents.KadoSakuAnalytic (SourceKSEnum.FINISH_3LEVELS, FeedbackKSEnum.ON_REQUEST, StateKSEnum.KS_SHOWBUTTON);

		} else {

			if (GameParam.DISPLAY_RESULT_SCREEN_COUNT >= 3) {
				TTS_PlatformEvents.KadoSakuAnalytic (SourceKSEnum.FINISH_3LEVELS, FeedbackKSEnum.FAILED, StateKSEnum.KS_SHOWBUTTON);
			}

			btnVideo.gameObject.SetActive (true);
			btnKadosaku.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Reads the current game mode, category, puzzle and hint count; storyID holds the game mode
	/// value.
	/// </summary>
	void PushAnalytic_EndPlay(){
		Dictionary<string, object> _params = new Dictionary<string, object> ();
		_params.Add ("storyID", PuzzleDatabase.Instance.GetCurrentGameMode);
		_params.Add ("categoryID", PuzzleDatabase.Instance.currentSelectedCategory.category_id);
		_params.Add ("categoryName", PuzzleDatabase.Instance.currentSelectedCategory.category_name);
		_params.Add ("levelID", GameController.Instance.currentPuzzleProgress.original_puzzle_id);
		_params.Add ("puzzlesCompleted", GameController.Instance.currentPuzzleProgress.IsCompleted);
		_params.Add ("hintLeft", GameController.Instance.player_progress.current_hints);
		_params.Add ("statusEND", StatusENDEnum.COMPLETED.ToString());

		UI_Event.PushAnalytic (GAME_ANALYTIC.T04_END_PLAY, _params);
	}

	void PushAnalytic_ClickLog(){
		Dictionary<string, object> _params = new Dictionary<string, object> ();
		_params.Add ("buttonName", BtnNameEnum.BTN_KADOSAKU.ToString());

		UI_Event.PushAnalytic (GAME_ANALYTIC.T02_CLICK_LOG, _params);
	}
}
