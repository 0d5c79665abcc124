/*
 * Drives the three hint buttons on the puzzle screen. Two of them spend hint currency to reveal a
 * letter or to remove letters. The third is unlocked by watching a rewarded video, by a purchase,
 * or by an existing subscription. Events subscribed in OnEnable supply the focused word,
 * hint-state refreshes, cooldown ticks and particle-trail requests. The focused word in
 * _CurrentWord and the player's hint count decide which buttons are enabled: DisableAllHint resets
 * this state and UpdateHintButtons recomputes it. Each hint action raises a GameplayEvents hint
 * event, pushes an analytics event and refreshes the buttons.
 */
using UnityEngine;
using TTL;
using System.Collections.Generic;

public class GameplayPuzzleHintManager : MonoBehaviour
{


    #region EControllers




    #endregion


    #region EVariables


    /// <summary>
    /// Button 1 reveals a letter, button 2 removes letters, and button 3 runs the video, purchase
    /// or subscription flow; each gets its click handler in Start.
    /// </summary>
    public HintButtonAnimation btn_hint_1;
    public HintButtonAnimation btn_hint_2;
    public HintButtonAnimation btn_hint_3;

    // UI reference
    public UILabel Hint3CooldownLabel;

    /// <summary>
    /// Pooled particles that fly from a hint button to the target letter; particleAnimTime is the
    /// flight duration passed to HintTrailMover.MoveTo.
    /// </summary>
    public GameObjectPool HintParticlePool;
    public float particleAnimTime;

    // PFX Reference
    public UIPlayTween pfx_01;
    public UIPlayTween pfx_02;
    public UIPlayTween pfx_03;

    /// <summary>
    /// Both flags start true, so buttons 1 and 2 stay disabled until UpdateHintButtons sees a
    /// positive hint count and an unfinished focused word.
    /// </summary>
    bool hint_status_01_disabled = true;
    bool hint_status_02_disabled = true;
    /// <summary>
    /// Counts presses of button 3 while ad hints are available; on the third press the purchase
    /// popup replaces the video offer and the count restarts at zero.
    /// </summary>
    int totalAttempt;

    #endregion




    #region EReferences




    /// <summary>
    /// Word currently focused. It is null after puzzle init, and while it is null UpdateHintButtons
    /// leaves the flags for buttons 1 and 2 as they were.
    /// </summary>
    GameplayPuzzleWord _CurrentWord;



    #endregion




    #region EMonoBehaviours


    /// <summary>
    /// Each subscription here is paired with a removal in OnDisable, so an inactive manager
    /// receives none of these events.
    /// </summary>
    void OnEnable()
    {
        UI_Event.OnHintCooldownTickE += OnHintTimerTick;
        UI_Event.OnUpdateHintStatesE += UpdateHintButtons;
        GameEvents.onInitializePuzzleE += GameEvents_onInitializePuzzleE;

        
        GameplayEvents.OnNoWordSelectedE += DisableAllHint;
        GameplayEvents.OnFocusGameWordE += OnFocusGameWord;
        GameplayEvents.OnParticleTrailE += GameplayEvents_OnParticleTrailE;
    }

    void OnDisable()
    {
        UI_Event.OnHintCooldownTickE -= OnHintTimerTick;
        UI_Event.OnUpdateHintStatesE -= UpdateHintButtons;
        GameEvents.onInitializePuzzleE -= GameEvents_onInitializePuzzleE;

        GameplayEvents.OnNoWordSelectedE -= DisableAllHint;        
        GameplayEvents.OnFocusGameWordE -= OnFocusGameWord;
        GameplayEvents.OnParticleTrailE -= GameplayEvents_OnParticleTrailE;
    }

    /// <summary>
    /// A new puzzle drops the old focused word so its progress can no longer enable buttons 1 and
    /// 2.
    /// </summary>
    private void GameEvents_onInitializePuzzleE()
    {
        _CurrentWord = null;
        DisableAllHint();
    }

    void Start()
    {
        btn_hint_1.InitButton(OnHint_OpenWord);
        btn_hint_2.InitButton(OnHint_DeleteWordFromKeyboard);
        btn_hint_3.InitButton(OpenHintVideo);

        // A tick of 0 formats the full regen time; if that were 300 seconds the label would read
        // "05 : 00", unless ad hints are already available.
        OnHintTimerTick(0);

        // Publishes each button's transform under its tutorial key so other code can locate the
        // buttons.
        UI_Event.OnGameObjectPosition(btn_hint_1.transform, BUTTON_TUTORIAL.HINT_1);
        UI_Event.OnGameObjectPosition(btn_hint_2.transform, BUTTON_TUTORIAL.HINT_2);
        UI_Event.OnGameObjectPosition(btn_hint_3.transform, BUTTON_TUTORIAL.HINT_3);

        DisableAllHint();
        totalAttempt = 0;
    }


    #endregion

   
    #region EPrivateMethods



    /// <summary>
    /// Disables buttons 1 and 2 and makes all three pressable again. Button 3 is disabled on a
    /// completed puzzle; otherwise it is enabled only while IsCanHint3 holds.
    /// </summary>
    void DisableAllHint()
    {
        hint_status_01_disabled = true;
        hint_status_02_disabled = true;
        btn_hint_1.isCanPressButton = true;
        btn_hint_2.isCanPressButton = true;
        btn_hint_3.isCanPressButton = true;

        btn_hint_1.SetDisable(hint_status_01_disabled);
        btn_hint_2.SetDisable(hint_status_02_disabled);
        if (GameController.Instance.currentPuzzleProgress.IsCompleted)
        {
            btn_hint_3.SetDisable(GameController.Instance.currentPuzzleProgress.IsCompleted);
        }
        else
        {
            btn_hint_3.SetDisable(!IsCanHint3);
        }
    }

    /// <summary>
    /// True only when the game reports ad hints available and a rewarded video is loaded.
    /// </summary>
    bool IsCanHint3
    {
        get
        {
            return GameController.Instance.IsHintAdsAvailable && Fentaza.Ads.TTAds.RewardedVideo.IsRewardedVideoReady;
        }
    }

    /// <summary>
    /// Focus on word.
    /// </summary>
    void OnFocusGameWord(GameplayPuzzleWord word)
    {
        _CurrentWord = word;
        UpdateHintButtons();
    }

    /// <summary>
    /// With no hints left, buttons 1 and 2 are disabled. With hints, a completed focused word
    /// disables both buttons. An unfinished focused word enables button 1, and enables button 2
    /// only until its progress reports IsRandomLetterRemoved.
    /// </summary>
    void UpdateHintButtons()
    {
        DebugLog("UpdateHintButtons");

        int currentHint = GameController.Instance.player_progress.current_hints;

        // Button 01 Status
        // Button 02 Status

        if (currentHint <= 0)
        {
            hint_status_01_disabled = true;
            hint_status_02_disabled = true;

        }
        else
        {
            if (_CurrentWord != null)
            {


                if (_CurrentWord.Progress.IsCompleted == true)
                {
                    hint_status_01_disabled = true;
                    hint_status_02_disabled = true;
                }
                else
                {
                    hint_status_01_disabled = false;
                    hint_status_02_disabled = _CurrentWord.Progress.IsRandomLetterRemoved;
                }
            }
        }



        // set Hint Buttons
        btn_hint_1.SetDisable(hint_status_01_disabled);
        btn_hint_2.SetDisable(hint_status_02_disabled);

        // set HInt 3 Buttons

        if (GameController.Instance.IsHintAdsAvailable)
        {
            // Clears the cooldown text once ad hints are available; otherwise the last text
            // written by OnHintTimerTick stays on the label.
            Hint3CooldownLabel.text = string.Empty;
        }
        btn_hint_3.SetDisable(!IsCanHint3);

    }

    /// <summary>
    /// Updates the timer label.
    /// </summary>
    void OnHintTimerTick(int tickCount)
    {
        // Seconds left is the regen time minus the tick count; once it goes negative the label is
        // left unchanged. For example, 75 seconds left gives min 1 and sec 15, shown as "01 : 15".
        int remainingTime = GameParam.HINT_VIDEO_REGEN_TIME - tickCount;
        if (remainingTime < 0)
        {
            return;
        }

        DebugLog("OnHintTimerTick remainingTime" + remainingTime);

        int min = remainingTime / 60;
        int sec = remainingTime % 60;

        string remainingTimerText = min.ToString("D2") + " : " + sec.ToString("D2");


        if (GameController.Instance.IsHintAdsAvailable)
        {
            Hint3CooldownLabel.text = string.Empty;
        }
        else
        {
            Hint3CooldownLabel.text = remainingTimerText;
        }
    }

    /// <summary>
    /// Called by programmer, and user click!.
    /// </summary>
    void OnHint_OpenWord()
    {
        DebugLog("<color=orange> OnHint_OpenWord  " + GameController.Instance.player_progress.current_hints + "</color>");

        UI_Event.PlaySfx(SFXState.button_positive);
        // Apart from the click sound, nothing happens when the player has fewer than HINT_COST
        // hints.
        if (GameController.Instance.player_progress.current_hints >= GameParam.HINT_COST)
        {
            // Raised first, so the letter reveal runs before the hint is deducted and the buttons
            // are refreshed.
            GameplayEvents.OnHint_1();

            // Analytic
            Dictionary<string, object> customData = new Dictionary<string, object>();
            customData.Add("storyID", PuzzleDatabase.Instance.currentSelectedStoryID);
            customData.Add("hintsType", HintsTypeEnum.REVEAL_LETTER.ToString());
            customData.Add("categoryName", PuzzleDatabase.Instance.currentSelectedCategory.category_name);
            customData.Add("categoryID", PuzzleDatabase.Instance.currentSelectedCategory.category_id);
            customData.Add("levelID", GameController.Instance.currentPuzzleProgress.original_puzzle_id);
            UI_Event.PushAnalytic(GAME_ANALYTIC.T05_HINTS, customData);

            // Deducts one hint, then refreshes the buttons against the new count; for example,
            // going from 1 hint to 0 disables buttons 1 and 2.
            GameController.Instance.AddHints(-1);
            UpdateHintButtons();
            pfx_01.Play(true);
            UI_Event.OnGameAction();
        }
    }

    /// <summary>
    /// Same flow as OnHint_OpenWord, but raises OnHint_2 and plays pfx_02. Afterwards button 2
    /// stays disabled for this word if its progress reports IsRandomLetterRemoved.
    /// </summary>
    void OnHint_DeleteWordFromKeyboard()
    {
        UI_Event.PlaySfx(SFXState.button_positive);
        if (GameController.Instance.player_progress.current_hints >= GameParam.HINT_COST)
        {
            GameplayEvents.OnHint_2();

            // Analytic
            Dictionary<string, object> customData = new Dictionary<string, object>();
            customData.Add("storyID", PuzzleDatabase.Instance.currentSelectedStoryID);
            customData.Add("hintsType", HintsTypeEnum.REMOVE_LETTER.ToString());
            customData.Add("categoryID", PuzzleDatabase.Instance.currentSelectedCategory.category_id);
            customData.Add("categoryName", PuzzleDatabase.Instance.currentSelectedCategory.category_name);
            customData.Add("levelID", GameController.Instance.currentPuzzleProgress.original_puzzle_id);
            UI_Event.PushAnalytic(GAME_ANALYTIC.T05_HINTS, customData);

            GameController.Instance.AddHints(-1);
            UpdateHintButtons();
            pfx_02.Play(true);
            UI_Event.OnGameAction();
        }
    }



    void ShowFullMonthUnlockIAP()
    {

    }


    /// <summary>
    /// Subscribers skip the ads and get the hint directly. Otherwise, when ad hints are available,
    /// the first two presses offer the video popup, and the third offers the purchase popup and
    /// resets the counter. When no video is loaded, or ad hints are unavailable, an OK dialog is
    /// shown and a video cache is requested.
    /// </summary>
    void OpenHintVideo()
    {
        DebugLog("OpenHintVideo");
        UI_Event.PlaySfx(SFXState.button_positive);

        if (GameController.Instance.player_progress.IS_SUBSCRIBE_HINT)
        {
            DoHintSpecial();
        }
        else
        {
            if (GameController.Instance.IsHintAdsAvailable)
            {
                totalAttempt++;

                // The counter is incremented before this test, so the third press gives 3 > 2.
                if (totalAttempt > 2)
                {
                    
                    UI_Pop_PopDialog_Controller.Instance.ShowPopUpDialog(POP_TYPE.GAME_HINT_IAP, BuyHintSpecial, OnCancelWatch, true);
                    totalAttempt = 0;
                }
                else
                {
                    if (Fentaza.Ads.TTAds.RewardedVideo.IsRewardedVideoReady)
                    {
                        UI_Pop_PopDialog_Controller.Instance.ShowPopUpDialog(POP_TYPE.GAME_HINT_VIDEO, OnWatch, OnCancelWatch, true);
                    }
                    else
                    {
                        UI_Pop_PopDialog_Controller.Instance.ShowOkDialog("Maaf, Hint ini belum tersedia", "Ok");
                        Fentaza.Ads.TTAds.RewardedVideo.Cache(null);
                    }
                }
            }
            else
            {
                UI_Pop_PopDialog_Controller.Instance.ShowOkDialog("Maaf, Hint ini belum tersedia", "Ok");
                Fentaza.Ads.TTAds.RewardedVideo.Cache(null);
            }
        }
    }

    /// <summary>
    /// Cancelling either popup re-evaluates button 3 from ad availability.
    /// </summary>
    void OnCancelWatch()
    {
        btn_hint_3.SetDisable(!IsCanHint3);
    }

    /// <summary>
    /// Completion runs CompletedWatchHintVideo and closing runs CloseWatchHintVideo. Another video
    /// is requested for caching right after this one is shown.
    /// </summary>
    void OnWatch()
    {
        DebugLog("OnWatch");

        UI_Event.ShowVideoAds(SourceAdsEnum.ADS_INGAMEHINT, CompletedWatchHintVideo, CloseWatchHintVideo);

        Fentaza.Ads.TTAds.RewardedVideo.Cache(null);
    }

    /// <summary>
    /// Both video callbacks remove the ads touch block, but only completion grants the hint.
    /// </summary>
    void CompletedWatchHintVideo()
    {
        TTS_PlatformEvents.RemoveAdsTouchBlock();
        DoHintSpecial();
    }

    void CloseWatchHintVideo()
    {
        TTS_PlatformEvents.RemoveAdsTouchBlock();
    }


    /// <summary>
    /// SuccessBuyHint3 runs only on a successful purchase; the failure callback is null.
    /// </summary>
    void BuyHintSpecial()
    {
        UI_Event.BuyIAP(ItemIDEnum.hint_novideo, SuccessBuyHint3, null);
    }

    /// <summary>
    /// Saves the subscription flag, so later presses of button 3 go straight to DoHintSpecial.
    /// </summary>
    void SuccessBuyHint3()
    {
        GameController.Instance.player_progress.IS_SUBSCRIBE_HINT = true;
        GameController.Instance.SavePlayerProgress();
        DoHintSpecial();
    }

    void DoHintSpecial()
    {
        // Invoke finds the method by name and runs HintSpecial after half a second; renaming
        // HintSpecial without updating this string would stop the hint from running.
        Invoke("HintSpecial", 0.5f);
    }

    /// <summary>
    /// Unlike buttons 1 and 2, this hint spends no hint currency; GameController.OnUsingHint3 is
    /// called after the buttons are refreshed.
    /// </summary>
    void HintSpecial()
    {
        DebugLog("Play Hint 3");

        // Analytic
        GameplayEvents.OnHint_3();

        Dictionary<string, object> customData = new Dictionary<string, object>();
        customData.Add("storyID", PuzzleDatabase.Instance.GetCurrentGameMode);
        customData.Add("hintsType", HintsTypeEnum.RANDOM_LETTER.ToString());
        customData.Add("categoryID", PuzzleDatabase.Instance.currentSelectedCategory.category_id);
        customData.Add("categoryName", PuzzleDatabase.Instance.currentSelectedCategory.category_name);
        customData.Add("levelID", GameController.Instance.currentPuzzleProgress.original_puzzle_id);
        UI_Event.PushAnalytic(GAME_ANALYTIC.T05_HINTS, customData);

        UpdateHintButtons();
        GameController.Instance.OnUsingHint3();
        UI_Event.OnGameAction();
    }





    /// <summary>
    /// Takes a pooled particle and starts it at button 3 for HINT_3 origins, or at button 1 for any
    /// other origin. It is then sent to the target letter over particleAnimTime.
    /// </summary>
    void GameplayEvents_OnParticleTrailE(GameplayPuzzleLetter TargetLetter, HintOrigin origin)
    {
        GameObject particle = HintParticlePool.GetAvailableItem();
        Vector3 pos;
        if (origin == HintOrigin.HINT_3)
        {
            pos = btn_hint_3.transform.position;
        }
        else
        {
            pos = btn_hint_1.transform.position;
        }
        pos.z = -5;
        particle.transform.position = pos;
        particle.gameObject.SetActive(true);
        particle.gameObject.GetComponent<HintTrailMover>().MoveTo(TargetLetter, particleAnimTime);
    }


    /// <summary>
    /// Empty body, so the messages are discarded, although callers still build their strings.
    /// </summary>
    void DebugLog(string msg)
    {
    }



    #endregion
}
