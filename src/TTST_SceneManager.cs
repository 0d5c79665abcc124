/*
 * Drives the startup splash: a background fade, then the logo, then an optional disclaimer wait,
 * then loading of core services, puzzles and progress, then the async load of build-index-1 scene,
 * and finally the start screen. The start and LINE login buttons both end in StartingGame.
 * StartingGame plays the exit tween and then opens either the gameplay tutorial or the main menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MovementEffects;
using UnityEngine.SceneManagement;

public class TTST_SceneManager : MonoBehaviour 
{
	public UIPlayTween BG_Fade;
	public UIPlayTween BG_Slide;

	public UIPlayTween LOGO_Enter;
	public UIPlayTween LOGO_Exit;

	public UIPlayTween LOAD_Enter;
	public UIPlayTween LOAD_Exit;

	public UIPlayTween START_Enter;
	public UIPlayTween START_Exit;

    public UIPlayTween DisclaimerPageAnimator;

	public UIButton BtnStart;
	public UIButton BtnLineLogin;
    public UIButton BtnDisclaimer;

    public UIPanel DebugAnalitic;
    public bool isToogleAnalytic;

    /// <summary>
    /// Cleared by OnAgreeDisclaimer; the startup sequence polls this flag while the disclaimer is
    /// shown.
    /// </summary>
    public bool isWaitAgreement;

    private void Start()
    {
		BtnStart.onClick.Clear();
		BtnStart.onClick.Add(new EventDelegate(new EventDelegate.Callback(OnStartGame)));

		BtnLineLogin.onClick.Clear();
		BtnLineLogin.onClick.Add(new EventDelegate(new EventDelegate.Callback(OnLineLogin)));

        BtnDisclaimer.onClick.Clear();
        BtnDisclaimer.onClick.Add(new EventDelegate(new EventDelegate.Callback(OnAgreeDisclaimer)));

        ToogleAnalytic();

        // Runs on the Timing coroutine scheduler, so waits use Timing.WaitForSeconds rather than
        // Unity's yield instructions.
        Timing.RunCoroutine(InitGameSequence());
    }

	IEnumerator<float> InitGameSequence()
	{
        // Set before the disclaimer check so the wait loop blocks until the agree button clears
        // it.
        isWaitAgreement = true;

        BG_Fade.Play(true);
		yield return Timing.WaitForSeconds(2);

		LOGO_Enter.Play(true);
        UI_Event.PlaySfx(SFXState.sfx_splash_tt_logo);
        yield return Timing.WaitForSeconds(2);

		LOGO_Exit.Play(true);
		yield return Timing.WaitForSeconds(0.4f);

        // Check Disclaimer
        GameController.Instance.LoadPlayerData();
        // Player data is loaded first because this flag lives in the saved progress; a player who
        // already agreed skips the page.
        if (!GameController.Instance.player_progress.IS_AGREE_TO_DISCLAIMER)
        {
            DisclaimerPageAnimator.Play(true);
            // Polls every 0.1 seconds, with no timeout, until the agree button is pressed.
            while (isWaitAgreement)
            {
                yield return Timing.WaitForSeconds(0.1f);
            }
            DisclaimerPageAnimator.Play(false);
            yield return Timing.WaitForSeconds(0.5f);
        }

        LOAD_Enter.Play(true);
		yield return Timing.WaitForSeconds(1);

		TTS_PlatformEvents.InitTTCore();
		yield return Timing.WaitForSeconds(1);

		// Blocks until the puzzle-loading coroutine completes, before puzzle progress is loaded.
		yield return Timing.WaitUntilDone(Timing.RunCoroutine(PuzzleDatabase.Instance.LoadAllPuzzle()));

        GameController.Instance.LoadPuzzleProgressData();
		// Polls once a second, with no timeout, until the game controller reports that it has
		// initialized.
		while (!GameController.Instance.isGameInitialized) 
		{
			yield return Timing.WaitForSeconds(1);
		}

		yield return Timing.WaitUntilDone(SceneManager.LoadSceneAsync (1));

		LOAD_Exit.Play(true);
		yield return Timing.WaitForSeconds(1.5f);

		BG_Slide.Play(true);
		yield return Timing.WaitForSeconds(0.5f);

		START_Enter.Play(true);
        UI_Event.PlaySfx(SFXState.sfx_splash_shimmer);

        // Reports the player's current hint and key counts once startup has finished.
        Dictionary<string, object> _customData = new Dictionary<string, object>();
        _customData.Add ("currentHint",GameController.Instance.player_progress.current_hints);
        _customData.Add ("currentKey",GameController.Instance.player_progress.current_keys);
        UI_Event.PushAnalytic(GAME_ANALYTIC.T01_USER_IDENTIFIER, _customData);
	}

	void OnStartGame()
	{
        UI_Event.PlaySfx(SFXState.button_positive_over);

        Dictionary<string, object> _data = new Dictionary<string, object>();
        _data.Add("buttonName", BtnNameEnum.BTN_MAINMENU.ToString());
        UI_Event.PushAnalytic(GAME_ANALYTIC.T02_CLICK_LOG, _data);

        StartingGame();
	}

    void OnAgreeDisclaimer()
    {
        UI_Event.PlaySfx(SFXState.button_positive_over);
        isWaitAgreement = false;
        GameController.Instance.AgreeDisclaimer();
    }

    void StartingGame()
    {
        // Clearing first keeps repeated start or login presses from stacking duplicate finish
        // handlers.
        START_Exit.onFinished.Clear();
        START_Exit.onFinished.Add(new EventDelegate(new EventDelegate.Callback(delegate
        {
            BG_Fade.Play(false);
            // Players who have not finished the gameplay tutorial are sent there instead of to the
            // main menu.
            if (!GameController.Instance.player_progress.IS_GAMEPLAY_TUTORIAL_COMPLETED)
            {
                GameEvents.OnGoToGameplayTutorial();
            }
            else
            {
                UI_Controller.Instance.EnterFromStart(MAIN_SCREEN_NAMES.MAIN_MENU);
            }
        })));
        START_Exit.Play(true);
    }

	void OnLineLogin()
	{
        UI_Event.PlaySfx(SFXState.button_positive_over);

        Dictionary<string, object> _data = new Dictionary<string, object>();
        _data.Add("buttonName", BtnNameEnum.BTN_LINE_LOGIN.ToString());
        UI_Event.PushAnalytic(GAME_ANALYTIC.T02_CLICK_LOG, _data);

        print("LINE");
        // StartingGame is handed to the login call as its completion callback.
        TTS_PlatformEvents.LINELogin(StartingGame);
	}

    /// <summary>
    /// Shows or hides the debug analytics panel from the inspector flag; this runs once, in Start.
    /// </summary>
    void ToogleAnalytic()
    {
        if (isToogleAnalytic)
        {
            DebugAnalitic.gameObject.SetActive(true);
        }
        else
        {
            DebugAnalitic.gameObject.SetActive(false);
        }
    }
}
