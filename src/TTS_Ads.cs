/*
 * Connects game events to the TTAds banner, interstitial and rewarded-video units. OnEnable
 * subscribes the handlers and OnDisable removes them, and each show request is dropped until the
 * AdsInitE event has set isInited. When a unit is not ready, it is not shown; a delayed cache
 * request is started instead. The three caching flags stop a unit from having two cache requests
 * open at once. A rewarded video keeps its completion callback in a field until the SDK reports it
 * watched, and sound stays muted while the video is up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Fentaza.Ads;
using System;

public class TTS_Ads : MonoBehaviour {

	public bool isInited = false;
	/// <summary>
	/// Set only when a banner show succeeds and cleared by HideBannerAds; ShowIntersitialAds reads
	/// it to take the banner down before an interstitial.
	/// </summary>
	bool isShowingBanner;

    /// <summary>
    /// Each flag is set when a Cache call starts and cleared in that call's callback, so the cache
    /// coroutines skip a unit whose last request has not answered yet.
    /// </summary>
    bool bannerIsCaching;
    bool intersitialIsCaching;
    bool videoIsCaching;

    /// <summary>
    /// Holds the onComplete of the latest ShowIncentiveAds call; a later call replaces it even if
    /// an earlier video has not finished.
    /// </summary>
    Action OnIncentiveVideo_Completed;
	
	private void OnEnable(){
		TTS_PlatformEvents.AdsInitE += OnInitAds;
		TTS_PlatformEvents.PlatformCacheE += CacheAllAds;
		UI_Event.ShowVideoAdsE += ShowIncentiveAds;
		UI_Event.ShowIntersitialAdsE += ShowIntersitialAds;
		TTS_PlatformEvents.BannerAdsE += ShowBannerAds;
		TTS_PlatformEvents.HideBannerAdsE += HideBannerAds;
        TTS_PlatformEvents.GetIsRewardedVideoReadyE += IsVideoAdsReady;

	}
	
	private void OnDisable(){
		TTS_PlatformEvents.AdsInitE -= OnInitAds;
		TTS_PlatformEvents.PlatformCacheE -= CacheAllAds;
		UI_Event.ShowVideoAdsE -= ShowIncentiveAds;
		UI_Event.ShowIntersitialAdsE -= ShowIntersitialAds;
		TTS_PlatformEvents.BannerAdsE -= ShowBannerAds;
		TTS_PlatformEvents.HideBannerAdsE -= HideBannerAds;
        TTS_PlatformEvents.GetIsRewardedVideoReadyE -= IsVideoAdsReady;

    }
	
	public void OnInitAds(){
        isInited = true;
	}

    void CacheAllAds()
    {
        //此時你可以cache廣告
        StartCoroutine(CacheAllAdsCoroutine()) ;
    }

    /// <summary>
    /// Staggers the three requests one second apart. With the three-second wait inside each cache
    /// coroutine, banner caching starts at about 3 s, interstitial at 4 s and video at 5 s.
    /// </summary>
    IEnumerator CacheAllAdsCoroutine()
    {
        StartCoroutine(CacheBannerAds());
        yield return new WaitForSeconds(1f);
        StartCoroutine(CacheIntersitialAds());
        yield return new WaitForSeconds(1f);
        StartCoroutine(CacheVideoAds());

    }
    /// <summary>
    /// Logs the request under T11 with state AD_REQUESTED plus the player's hints, keys and
    /// unlocked-category count; SendFeedbackAnalytic sends the same shape with AD_WATCHED, so both
    /// stages share one event name and differ only by state.
    /// </summary>
    void SendRequestAnalytic( SourceAdsEnum _source )
    {
        Dictionary<string, object> customData = new Dictionary<string, object>();
        customData.Add("source", _source.ToString());
        customData.Add("state", StateAdsEnum.AD_REQUESTED.ToString());
        customData.Add("currentHint", GameController.Instance.player_progress.current_hints);
        customData.Add("currentKey", GameController.Instance.player_progress.current_keys);
        customData.Add("answeredCategory", GameController.Instance.player_progress.unlocked_category_id.Count);

        UI_Event.PushAnalytic(GAME_ANALYTIC.T11_WATCH_VIDEO_ADS, customData);
    }

    void SendFeedbackAnalytic( SourceAdsEnum _source )
    {
        Dictionary<string, object> customData = new Dictionary<string, object>();
        customData.Add("source", _source.ToString());
        customData.Add("state", StateAdsEnum.AD_WATCHED.ToString());
        customData.Add("currentHint", GameController.Instance.player_progress.current_hints);
        customData.Add("currentKey", GameController.Instance.player_progress.current_keys);
        customData.Add("answeredCategory", GameController.Instance.player_progress.unlocked_category_id.Count);

        UI_Event.PushAnalytic(GAME_ANALYTIC.T11_WATCH_VIDEO_ADS, customData);
    }

    #region BannerLogic

    public void ShowBannerAds()
    {
		// Before initialization the request is dropped without caching anything.
		if(!isInited) return; 

        if (TTAds.Banner.IsBannerReady)
        {
            TTAds.Banner.Show((sender, e) =>
            {
                if (e.IsSuccess)
                {
                    isShowingBanner = true;
                    UI_Event.OnAutoHideBanner();
                }

                // Checked separately from IsSuccess, so a result carrying an error is logged even
                // if it also reports success.
                if (e.Error != null)
                {
                    Debug.LogWarning(e.Error.Message);
                }
            });
        }else{
            // No banner is shown on this call; the caller must ask again after the delayed cache
            // has finished.
            StartCoroutine(CacheBannerAds());
        }


    }

    /// <summary>
    /// Not gated on isInited. Destroying the banner means a fresh one must be cached before the
    /// next ShowBannerAds can succeed, and the coroutine starts that three seconds later.
    /// </summary>
    public void HideBannerAds()
    {
        TTAds.Banner.Destroy();
        isShowingBanner = false;
        StartCoroutine(CacheBannerAds());

    }
    #endregion


    #region IntersitialLogic

    void ShowIntersitialAds(Action onComplete = null, Action onFail = null)
    {
		// When not initialized, neither onComplete nor onFail runs.
		if(!isInited) return; 

        if (TTAds.Interstitial.IsInterstitialReady)
        {
			if(isShowingBanner){
				HideBannerAds();
			}

            // onComplete runs from the callback on success only, so it runs once.
            TTAds.Interstitial.Show(null, CacheIntersitialAfterShow, (sender, e) =>
            {
                if (e.IsSuccess)
                {
                    if (onComplete != null) onComplete();
                }
                else if (onFail != null)
                {
                    onFail();
                }

                // The T12 event is pushed with no custom data after every show result, success or
                // not; SendEventQueue adds the running forcedAdsCount to it.
                Dictionary<string, object> customData = new Dictionary<string, object>();

                UI_Event.PushAnalytic(GAME_ANALYTIC.T12_FORCED_INTERSITIAL_ADS, customData);
            });
        }
        else
        {
            // A missing interstitial counts as a failure at once, while a fresh one is cached in
            // the background.
            StartCoroutine(CacheIntersitialAds());
            if (onFail != null)
            {
                onFail();
            }
        }
    }

    #endregion

    //此方法必須要實作原生廠商的showIncentiveAds方法
    #region VideoLogic
    void ShowIncentiveAds(SourceAdsEnum _source, Action onComplete = null, Action onCLose = null)
    {
		if(!isInited) return; 
        // Stored before the readiness check, so even a not-ready call replaces the callback kept
        // from an earlier request.
        OnIncentiveVideo_Completed = onComplete;
        
        if (TTAds.RewardedVideo.IsRewardedVideoReady)
        {
            // Sound is muted only when a video is shown; its close or a failed show unmutes it.
            UI_Event.MuteSoundOnAds(true);

            SendRequestAnalytic(_source);
            // CompleteWatchRewardedVideo is passed as the reward callback and CloseRewardedVideo
            // as the close callback; the lambda only handles whether the show itself started.
            TTAds.RewardedVideo.Show(CompleteWatchRewardedVideo, CloseRewardedVideo, (sender, e) =>
            {
                if (e.IsSuccess)
                {
                    SendFeedbackAnalytic(_source);
                }
                else
                {
                    UI_Event.MuteSoundOnAds(false);
                    if (onCLose != null)
                    {
                        onCLose();
                    }
                }

            });
        }
        else
        {
            // Here neither onComplete nor onCLose is called, so the caller gets no answer.
            Debug.Log("REWARDED VIDEO IS NOT READY!!");
            StartCoroutine(CacheVideoAds());
        }
    }

    /// <summary>
    /// Runs the stored callback and unmutes; the callback field is not cleared here.
    /// </summary>
    void CompleteWatchRewardedVideo(AdsReward _reward = null)
    {
        if(OnIncentiveVideo_Completed != null)
        {
            OnIncentiveVideo_Completed();
        }
        UI_Event.MuteSoundOnAds(false);
    }

    void CloseRewardedVideo()
    {
        // Only completion runs the stored callback, so a watched video rewards once and a video
        // closed early rewards nothing.
        StartCoroutine(CacheVideoAfterWatch());
        UI_Event.MuteSoundOnAds(false);

    }

    #endregion



    #region CaheAdsLogic

    /// <summary>
    /// The three-second wait comes before the flag check, so two coroutines started close together
    /// both wait, and only the first to reach the check issues a Cache call.
    /// </summary>
    IEnumerator CacheBannerAds()
    {
        yield return new WaitForSeconds(3f);
        if (!bannerIsCaching)
        {
            bannerIsCaching = true;
            TTAds.Banner.Cache((sender,e) => {
                bannerIsCaching = false;
            });
        }
    }

    IEnumerator CacheIntersitialAds()
    {
        yield return new WaitForSeconds(3f);
        if (!intersitialIsCaching)
        {
            intersitialIsCaching = true;
            TTAds.Interstitial.Cache((sender, e) => {
                intersitialIsCaching = false;
            });
        }
    }

    IEnumerator CacheVideoAds()
    {
        yield return new WaitForSeconds(3f);
        if (!videoIsCaching)
        {
            videoIsCaching = true;
            TTAds.RewardedVideo.Cache((sender, e) => {
                videoIsCaching = false;
            });
        }
    }

    /// <summary>
    /// Adds one second in front of the usual three-second cache delay.
    /// </summary>
    IEnumerator CacheVideoAfterWatch()
    {
        yield return new WaitForSeconds(1f);
        StartCoroutine(CacheVideoAds());
    }
    void CacheIntersitialAfterShow()
    {
        StartCoroutine(CacheIntersitialAds());
    }

    #endregion

    /// <summary>
    /// Answers the readiness query straight from the SDK without starting a cache.
    /// </summary>
    bool IsVideoAdsReady()
    {
        return TTAds.RewardedVideo.IsRewardedVideoReady;
    }
}
