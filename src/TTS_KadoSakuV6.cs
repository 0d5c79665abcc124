/*
 * Forwards platform events to the KS reward calls and reports each outcome as analytics, and it
 * also gives KS the session and user ids through TTAnalytics. Init registers this object as the
 * user data source and starts a cache attempt. Show either shows the reward or reports a failure
 * and starts another cache attempt. After a show, a second cache attempt follows after a delay.
 * The isCaching flag stops cache requests from overlapping, and SuccessCallbackE carries the
 * caller's success action from ShowKadoSaku to the reward callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using KadoSaku6.Api;
using Fentaza.Analytics;
using Fentaza.Analytics.Amazon;


public class TTS_KadoSakuV6 : MonoBehaviour, KS.IAnalyticsData
{
    /// <summary>
    /// Init passes this object to KS.User.UpdateUserData, so this method and getUserId are where
    /// the ids come from.
    /// </summary>
    public void getUserSession(Action<string> callback) {
        TTAnalytics.DataExtension.GetAmazonSessionId(callback);
    }

    public void getUserId(Action<string> callback) {
        TTAnalytics.DataExtension.GetAmazonCognitoId(callback);
    }

    #region function

    /// <summary>
    /// TTS_PlatformEvents is used through its type name, so its events are static. OnDisable must
    /// remove this same set of handlers, or a disabled instance would keep receiving calls.
    /// </summary>
    private void OnEnable()
    {
        TTS_PlatformEvents.InitKadoSakuE += Init;
        TTS_PlatformEvents.PlatformCacheE += Cache;
        TTS_PlatformEvents.ShowKadoSakuE += Show;
        TTS_PlatformEvents.IsKadoSakuRewardReadyE += GetKSIsRewardReady;
        TTS_PlatformEvents.IsKadoSakuShowingRewardE += GetKSIsShowing;
        TTS_PlatformEvents.KadoSakuAnalyticE += SendKadoSakuAnalytic; 
    }

    private void OnDisable()
    {
        TTS_PlatformEvents.InitKadoSakuE -= Init;
        TTS_PlatformEvents.PlatformCacheE -= Cache;
        TTS_PlatformEvents.ShowKadoSakuE -= Show;
        TTS_PlatformEvents.IsKadoSakuRewardReadyE -= GetKSIsRewardReady;
        TTS_PlatformEvents.IsKadoSakuShowingRewardE -= GetKSIsShowing;
        TTS_PlatformEvents.KadoSakuAnalyticE -= SendKadoSakuAnalytic;
    }

    public void Init()
    {
        // User data is registered before the first cache attempt starts. The analytic is pushed
        // with an empty value dictionary.
        KS.User.UpdateUserData(this);
        StartCoroutine(CahcekadoSaku());
        Dictionary<string, object> values = new Dictionary<string, object>();
        UI_Event.PushAnalytic(GAME_ANALYTIC.T13_INITKADOSAKU, values);
    }
    
    /// <summary>
    /// run show kadosaku ads on success needle will triggered on successAction
    /// </summary>
    public void Show(System.Action Onsuccess = null, System.Action Onfailed = null)
    {
        // Before init completes, Show returns without running either callback.
        if (!KS.IsInitComplete)
        {
            return;
        }
        if (KS.IsRewardReady)
        {
            ShowKadoSaku(Onsuccess, Onfailed);
        }
        else
        {
            // When no reward is ready, the failure is reported, a new cache attempt starts, and
            // Onfailed runs at once.
            SendKadoSakuAnalytic(SourceKSEnum.FINISH_3LEVELS, FeedbackKSEnum.FAILED, StateKSEnum.KS_FEEDBACK);
            StartCoroutine(CahcekadoSaku());
            if (Onfailed != null)
            {
                Onfailed();
            }
        }
    }

    /// <summary>
    /// run the cache kadosaku reward if not caching and not ready
    /// </summary>
    void Cache()
    {
        StartCoroutine(CahcekadoSaku());
    }

    IEnumerator CahcekadoSaku()
    {
        // Readiness is checked only before the 3 second wait, not after it.
        if (!KS.IsInitComplete)
        {
            yield break;
        }
        if (KS.IsRewardReady)
        {
            yield break;
        }
        yield return new WaitForSeconds(3f);
        // A request is sent only when none is in flight. isCaching is cleared in the callback
        // whatever the result, so a failed cache attempt can be retried.
        if (!isCaching)
        {
            isCaching = true;
            KadoSaku6.Api.KS.Reward.CacheReward(
                (IActionResult result) =>
                {
                    isCaching = false;
                }
            );
        }
    }

    void ShowKadoSaku(System.Action OnSuccess = null, System.Action OnFailed = null)
    {
        if (!KS.IsInitComplete)
        {
            return;
        }
        // The delegate is assigned rather than added, so only the latest caller's success action
        // runs.
        SuccessCallbackE = OnSuccess;

        UI_Pop_PopDialog_Controller.Instance.ShowLoadingScreen(true);
        KadoSaku6.Api.KS.Reward.ShowIncentivizedReward(GameParam.KS_INCENTIVE_ID,
            OnSuccessCallback
            , CacheAfterShow
            , result =>
            {
                // The loading screen is hidden whichever branch follows.
                UI_Pop_PopDialog_Controller.Instance.ShowLoadingScreen(false);
                // The success action runs only when the reward is granted (OnSuccessCallback above),
                // so it runs once.
                if (result.IsSuccess)
                {
                    SendKadoSakuAnalytic(SourceKSEnum.FINISH_3LEVELS, FeedbackKSEnum.SUCCESS_GIVEREWARD, StateKSEnum.KS_FEEDBACK);
                }
                else
                {
                    // When the result is not a success, it is reported as SUCCESS_NOTGIVEREWARD
                    // and OnFailed runs.
                    SendKadoSakuAnalytic(SourceKSEnum.FINISH_3LEVELS, FeedbackKSEnum.SUCCESS_NOTGIVEREWARD, StateKSEnum.KS_FEEDBACK);

                    if(OnFailed != null)
                    {
                        OnFailed();
                    }
                }

            }
        );
    }

    void SendKadoSakuAnalytic(SourceKSEnum sourceKS, FeedbackKSEnum feedbackKS, StateKSEnum stateKS = StateKSEnum.KS_FEEDBACK){
        Dictionary<string, object> values = new Dictionary<string, object>();
        string _sourceKS = sourceKS.ToString();
        string _feedbackKS = feedbackKS.ToString();
        string _stateKS = stateKS.ToString();
        // These reads expect the PuzzleDatabase and GameController instances, the selected
        // category and the current puzzle progress to be set. The keys are fixed, so Add never
        // meets a duplicate.
        string _storyID = PuzzleDatabase.Instance.GetCurrentGameMode.ToString();

        values.Add("sourceKS", _sourceKS);
        values.Add("stateKS", _stateKS);
        values.Add("feedbackKS", _feedbackKS);
        values.Add("storyID", _storyID);
        #region new Param
        values.Add("categoryID", PuzzleDatabase.Instance.currentSelectedCategory.category_id);
        values.Add("categoryName", PuzzleDatabase.Instance.currentSelectedCategory.category_name);
        values.Add("levelID", GameController.Instance.currentPuzzleProgress.original_puzzle_id);
        values.Add("hintLeft", GameController.Instance.player_progress.current_hints);
        #endregion
        UI_Event.PushAnalytic(GAME_ANALYTIC.T09_KADOSAKU, values);
    }

    /// <summary>
    /// Both overloads do the same thing, so a callback with or without a result can trigger the
    /// re-cache.
    /// </summary>
    void CacheAfterShow(IActionResult _result)
    {
        StartCoroutine(CacheAfterShowwithDelay());
    }

    void CacheAfterShow()
    {
        StartCoroutine(CacheAfterShowwithDelay());
    }

    IEnumerator CacheAfterShowwithDelay()
    {
        // The wait here adds to the 3 seconds in CahcekadoSaku, so a cache request goes out about
        // 4 seconds after a show.
        yield return new WaitForSeconds(1f);
        StartCoroutine(CahcekadoSaku());
    }

    bool GetKSIsRewardReady()
    {
        return KadoSaku6.Api.KS.IsRewardReady;
    }

    bool GetKSIsShowing()
    {
        return KadoSaku6.Api.KS.IsRewardShowing;
    }

    IEnumerator UnBlockRaycast()
    {
        // Polls once per second while a reward is showing, then releases the raycast block.
        while (KadoSaku6.Api.KS.IsRewardShowing)
        {
            yield return new WaitForSeconds(1f);
        }
        TTS_PlatformEvents.BlockRayCast(false);
    }
    #endregion
    private event System.Action SuccessCallbackE;

    private void OnSuccessCallback(IInAppRewardModel _reward = null)
    {
        if (SuccessCallbackE != null)
        {
            SuccessCallbackE();
        }
    }

    private bool isCaching = false;

}
