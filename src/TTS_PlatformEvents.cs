/*
 * Acts as a static relay between game code and platform services: each public static method checks
 * whether its matching static event has any subscriber and, if so, invokes it with the same
 * arguments. Service components attach handlers in OnEnable and detach them in OnDisable, as the
 * social and core components here do, so which handler runs depends on which components are
 * enabled at the time. With no subscriber, void calls do nothing and never run the callbacks
 * passed to them, bool queries return false and the item count returns 0. Nothing is stored
 * besides the subscriber lists.
 */
using UnityEngine;
using System;

public class TTS_PlatformEvents : MonoBehaviour
{
	#region Core
    /// <summary>
    /// Being static, these subscriber lists belong to no instance; a handler stays attached until
    /// its owner removes it with -=.
    /// </summary>
    public static event VoidWithoutParameterDlgt InitTTCoreE = null;
    public static event VoidWithoutParameterDlgt SendSupportEmailE = null;
    public static event GetInternetConnectionDlgt GetInternetConnectionE = null;
    public static event VoidWithoutParameterDlgt PlatformCacheE = null;

    /// <summary>
    /// Shared by every parameterless event across all the regions below, not only the Core ones.
    /// </summary>
    public delegate void VoidWithoutParameterDlgt();
    public delegate bool GetInternetConnectionDlgt();

    public static void InitTTCore()
    {
        // The core component's handler raises InitNativeNotif, InitAds and InitKadoSaku from its
        // own completion callback rather than during this call.
        if (InitTTCoreE != null)
            InitTTCoreE();
    }

    public static void SendUserSupport()
    {
        // With no handler attached the request is dropped without notice; the core component
        // forwards it to a support-email routine.
        if (SendSupportEmailE != null)
            SendSupportEmailE();
    }
    
    public static bool GetInternetConnection()
    {
        // A missing handler yields false, so callers cannot tell an offline device from an
        // unregistered checker; with several handlers attached, a multicast delegate returns only
        // the last one's result.
        if (GetInternetConnectionE != null)
            return GetInternetConnectionE();
        else
            return false;
    }

    public static void PlatformCache()
    {
        if (PlatformCacheE != null)
            PlatformCacheE();
    }
	#endregion

	#region Ads
    public static event VoidWithoutParameterDlgt AdsInitE = null;
    public static event VoidWithoutParameterDlgt BannerAdsE = null;
    public static event GetIsRewardedVideoReadyDlgt GetIsRewardedVideoReadyE = null;
    public static event VoidWithoutParameterDlgt CacheVideoAdsE = null;
    public static event VoidWithoutParameterDlgt OnEnterPuzzleE = null;
    public static event VoidWithoutParameterDlgt RemoveAdsTouchBlockerE = null;
    public static event VoidWithoutParameterDlgt HideBannerAdsE = null;
    public static event PushAnalyticT3Dlgt PushanalyticT3E = null;

    public delegate bool GetIsRewardedVideoReadyDlgt();
    public delegate void PushAnalyticT3Dlgt(bool _isCompleted);

    public static void InitAds()
    {
        if (AdsInitE != null)
            AdsInitE();
    }

    public static void ShowBannerAds()
    {
        if (BannerAdsE != null)
            BannerAdsE();
    }

    public static bool GetIsRewardedVideoReady()
    {
        // Returns false when no handler is attached, the same answer as a handler reporting no
        // video ready; with several handlers only the last one's return value survives.
        if (GetIsRewardedVideoReadyE != null)
            return GetIsRewardedVideoReadyE();
        return false;
    }

    public static void CacheVideoAds()
    {
        if (CacheVideoAdsE != null)
            CacheVideoAdsE();
    }

    public static void OnEnterPuzzle()
    {
        if (OnEnterPuzzleE != null)
            OnEnterPuzzleE();
    }

    //for remove ads
    public static void RemoveAdsTouchBlock()
    {
        if (RemoveAdsTouchBlockerE != null)
            RemoveAdsTouchBlockerE();
    }

    public static void HideBannerAds()
    {
        if (HideBannerAdsE != null)
            HideBannerAdsE();
    }

    /// <summary>
    /// The flag is passed through as given.
    /// </summary>
    public static void PushAnalyticT3(bool _iscompleted)
    {
        if (PushanalyticT3E != null)
            PushanalyticT3E(_iscompleted);
    }
   #endregion

	#region KadoSaku
	/// <summary>
	/// These KadoSaku events have no null initialiser, but static event fields start as null
	/// anyway, so the checks below behave the same as elsewhere.
	/// </summary>
	public static event VoidWithoutParameterDlgt InitKadoSakuE;
	public static event ShowKadoSakuDlgt ShowKadoSakuE;
	public static event IsKadoSakuRewardReadyDlgt IsKadoSakuRewardReadyE;
	/// <summary>
	/// Reuses the reward-ready delegate type, so its handler has the same bool-returning shape as
	/// IsKadoSakuRewardReadyE.
	/// </summary>
	public static event IsKadoSakuRewardReadyDlgt IsKadoSakuShowingRewardE;
	public static event KadoSakuAnalyticDlgt KadoSakuAnalyticE;
	public static event OnIncrementBuyItemDlgt OnIncrementBuyItemE;
	public static event GetBuyItemCountDlgt GetBuyItemCountE;

	public delegate void ShowKadoSakuDlgt(Action OnSuccess, Action OnFailed);
	public delegate bool IsKadoSakuRewardReadyDlgt();
	public delegate void KadoSakuAnalyticDlgt(SourceKSEnum source,FeedbackKSEnum feedback,StateKSEnum state);
	public delegate void OnIncrementBuyItemDlgt(int index);
	public delegate int GetBuyItemCountDlgt(int index);

	public static void InitKadoSaku()
	{
		if(InitKadoSakuE != null)
			InitKadoSakuE();
	}

	public static void ShowKadoSaku(Action OnSuccess = null, Action OnFailed = null)
	{
		// Both callbacks default to null and are passed through unchanged, so a handler must check
		// them itself before calling; with no handler neither callback ever runs.
		if(ShowKadoSakuE != null)
			ShowKadoSakuE(OnSuccess, OnFailed);
	}

	public static bool IsKadoSakuRewardReady()
	{
		if(IsKadoSakuRewardReadyE != null)
			return IsKadoSakuRewardReadyE();
		else
			return false;
	}

	public static bool IsKadoSakuShowingReward()
	{
		if(IsKadoSakuShowingRewardE != null)
			return IsKadoSakuShowingRewardE();
		else
			return false;
	}

	public static void KadoSakuAnalytic(SourceKSEnum source,FeedbackKSEnum feedback,StateKSEnum state)
	{
		if(KadoSakuAnalyticE != null)
			KadoSakuAnalyticE(source,feedback,state);
	}

	public static void OnIncrementBuyItem(int index)
	{
		// The index is not range-checked here; any validation is left to the handler.
		if(OnIncrementBuyItemE != null)
			OnIncrementBuyItemE(index);
	}

	public static int GetBuyItemCount(int index)
	{
		// Returns 0 with no handler, which callers cannot tell apart from a real count of zero;
		// with several handlers the last one's count is returned.
		if(GetBuyItemCountE != null)
			return GetBuyItemCountE(index);
		return 0;
	}
	#endregion

	#region Other
    public static event BlockRayCastDlgt BlockRayCastE = null;

    public delegate void BlockRayCastDlgt(bool isBlocking);

    public static void BlockRayCast(bool isBlocking)
    {
        // Separate from SetRaycastBlock further down: each has its own event, so a handler
        // subscribed to one is not reached through the other.
        if (BlockRayCastE != null)
            BlockRayCastE(isBlocking);
    }
	#endregion

	#region Social
    public static event PostToSocialDlgt PostToFBE = null;
    public static event PostToSocialDlgt PostToTwitterE = null;

	public delegate void PostToSocialDlgt(Texture2D _texture);

	public static void PostToFB(Texture2D _texture)
	{
		// The social component's handler posts this texture to Facebook with a fixed caption and
		// only logs the result, so nothing reports success back to the caller.
		if(PostToFBE != null)
			PostToFBE(_texture);
	}

	public static void PostToTwitter(Texture2D _texture)
	{
		// Same as PostToFB but routed through its own event and, in the social component, to the
		// Twitter poster.
		if(PostToTwitterE != null)
			PostToTwitterE(_texture);
	}
	#endregion

	#region Notification
	public static event VoidWithoutParameterDlgt ToogleAnalyticE;
	public static event SetNativeNotifDlgt SetNativeNotifE;
	public static event VoidWithoutParameterDlgt InitNativeNotifE;
	public static event VoidWithoutParameterDlgt ClearNativeNotifE;

    public delegate void SetNativeNotifDlgt(NativeNotifID notifID, string title, string message, float timer);

	public static void ToogleAnalytic()
	{
		if(ToogleAnalyticE != null)
			ToogleAnalyticE();
	}

	/// <summary>
	/// The value is passed to the handler as given.
	/// </summary>
	public static void SetNativeNotif(NativeNotifID notifID,string title,string message,float timer)
	{
		if(SetNativeNotifE != null)
			SetNativeNotifE(notifID,title,message,timer);
	}

	public static void InitNativeNotif()
	{
		// Raised by the core component once its initialisation callback runs.
		if(InitNativeNotifE != null)
			InitNativeNotifE();
	}

	public static void ClearNativeNotif()
	{
		if(ClearNativeNotifE != null)
			ClearNativeNotifE();
	}
	#endregion

	#region Leaderboard&Achievement
    public static event GetIsShowingBannerAdsDlgt GetIsShowingBannerE;
    public static event VoidWithoutParameterDlgt ShowLeaderBoardE;
    public static event SubmitToLeaderboardDlgt SubmitToLeaderboardE;
    /// <summary>
    /// Declared with the achievement login delegate type, so leaderboard and achievement login
    /// handlers share the Action callback signature.
    /// </summary>
    public static event LoginAchievementDlgt LoginLeaderboardE;
    public static event TriggerAchievementDlgt TriggerAchievementE;
    public static event LoginAchievementDlgt LoginAchievementE;
    public static event VoidWithoutParameterDlgt ShowAchievementE;
	//autenticate only for save cloud
	public static event VoidWithoutParameterDlgt AutenticateCloudSaveE;

    public delegate bool GetIsShowingBannerAdsDlgt();
    public delegate void SubmitToLeaderboardDlgt(string leaderboardID, int score);
    public delegate void LoginLeaderboardDltg(Action callback);
    public delegate void TriggerAchievementDlgt(string achievementID);
    public delegate void LoginAchievementDlgt(Action callback);

    public static bool GetIsShowingBannerAds()
    {
        if (GetIsShowingBannerE != null)
            return GetIsShowingBannerE();
        return false;
    }

    public static void ShowLeaderBoard()
    {
        if (ShowLeaderBoardE != null)
            ShowLeaderBoardE();
    }

	public static void SubmitToLeaderboard(string leaderBoardID, int score)
    {
    	if(SubmitToLeaderboardE != null)
    		SubmitToLeaderboardE(leaderBoardID,score);
    }

    public static void LoginLeaderboard(Action callback)
    {
        // If no handler is attached the callback is never invoked, so a caller waiting on it to
        // continue will not proceed.
        if (LoginLeaderboardE != null)
            LoginLeaderboardE(callback);
    }

    public static void TriggerAchievement(string achievementID)
    {
        if (TriggerAchievementE != null)
            TriggerAchievementE(achievementID);
    }

    public static void LoginAchievement(Action callback)
    {
        if (LoginAchievementE != null)
            LoginAchievementE(callback);
    }

    public static void ShowAchievement()
    {
        if (ShowAchievementE != null)
            ShowAchievementE();
    }

	public static void AutenticateCloudSave()
	{
		if(AutenticateCloudSaveE != null)
			AutenticateCloudSaveE();
	}

	//get state of player from google play
	public static bool GetGooglePlayLoginState()
	{
		// Reads an event declared in the Cloud Save region below, which C# allows since member
		// order in a class does not matter; with no handler it returns false, the same as a
		// logged-out player.
		if(GetGooglePlayLoginStateE != null)
			return GetGooglePlayLoginStateE();
		else
			return false;
	}
	#endregion

	#region Cloud Save
	public static event GetCloudSaveFileDataDlgt CheckCloudSaveE;
	public static event GetCloudSaveFileDataDlgt DownloadCloudSaveE;
	public static event GetCloudSaveFileDataDlgt DeleteCloudSaveE;
	public static event UploadCloudSaveDlgt UploadCloudSaveE;
	public static event GetGooglePlayLoginStateDlgt GetGooglePlayLoginStateE;

	public delegate void GetCloudSaveFileDataDlgt(string filename);
	public delegate void UploadCloudSaveDlgt(string filename,string data);
	public delegate bool GetGooglePlayLoginStateDlgt();

	public static void CheckCloudSave(string filename)
	{
		// Each cloud-save call only passes the filename and these delegates return void, so any
		// result has to come back through some other channel.
		if(CheckCloudSaveE != null)
			CheckCloudSaveE(filename);
	}

	public static void DownloadCloudSave(string filename)
	{
		if(DownloadCloudSaveE != null)
			DownloadCloudSaveE(filename);
	}

	public static void DeleteCloudSave(string filename)
	{
		if(DeleteCloudSaveE != null)
			DeleteCloudSaveE(filename);
	}

	public static void UploadCloudSave(string filename, string data)
	{
		if(UploadCloudSaveE != null)
			UploadCloudSaveE(filename,data);
	}
	#endregion

	#region Sign Out
	public static event LogOutGPGSDlgt LogOutGPGSE;

	public delegate void LogOutGPGSDlgt(Action callback);

	public static void LogOutGPGS(Action callback)
	{
		if(LogOutGPGSE != null)
			LogOutGPGSE(callback);
	}
	#endregion

	#region Test
    public static event VoidWithoutParameterDlgt InitTTGameServiceE = null;

    public static void InitTTGameService()
    {
        if (InitTTGameServiceE != null)
            InitTTGameServiceE();
    }
    #endregion

    #region Social
    public static event VoidWithoutParameterDlgt InitSocialE = null;
    public static event VoidWithoutParameterDlgt LoginTwittE = null;
    public static event LoginInstaDlgt LoginInstaE = null;
    public static event FollowInstagramDlgt FollowInstagramE = null;
    public static event InstagramIsFollowDlgt InstagramIsFollowE = null;
    public static event TwitterFollowDlgt TwitterFollowE = null;
    public static event GetSocialLikeDlgt GetFBPageLikeE = null;
    public static event GotoFacebookPageDlgt GotoFacebookPageE = null;

    public delegate void LoginInstaDlgt(Action<bool> callback);
    public delegate void FollowInstagramDlgt(string userID, Action<bool> callback);
    public delegate void InstagramIsFollowDlgt(string userID, Action<bool> callback);
    public delegate void TwitterFollowDlgt(string userID, Action<bool> callback);
    public delegate void GetSocialLikeDlgt(string pageID, Action<bool> callback);
    public delegate void GotoFacebookPageDlgt(string pageID);

    public static void InitSocial()
    {
        if (InitSocialE != null)
            InitSocialE();
    }

    public static void LoginTwitt()
    {
        if (LoginTwittE != null)
            LoginTwittE();
    }

    public static void LoginInsta(Action<bool> callback)
    {
        // The social component's handler passes true on success and false otherwise, but with no
        // handler the callback is never called.
        if (LoginInstaE != null)
            LoginInstaE(callback);
    }

    public static void FollowInstagram(string userID, Action<bool> callback)
    {
        if (FollowInstagramE != null)
            FollowInstagramE(userID, callback);
    }

    public static void InstagramIsFollow(string userID, Action<bool> callback = null)
    {
        // The callback defaults to null; the social component's handler treats a numeric userID as
        // an id and anything else as a username to search for in the following list.
        if (InstagramIsFollowE != null)
            InstagramIsFollowE(userID, callback);
    }

    public static void TwitterFollow(string userID, Action<bool> callback)
    {
        // The social component ignores this call while an earlier follow request is still pending,
        // and the new callback then never runs.
        if (TwitterFollowE != null)
            TwitterFollowE(userID, callback);
    }

    public static void GetFBPageLike(string pageID, Action<bool> callback = null)
    {
        // The social component's handler requests login with a likes permission when not logged
        // in, then queries the page; a non-empty raw response counts as liked.
        if (GetFBPageLikeE != null)
            GetFBPageLikeE(pageID, callback);
    }

    public static void GotoFacebookPage(string pageID)
    {
        if (GotoFacebookPageE != null)
            GotoFacebookPageE(pageID);
    }
    #endregion

    #region Test
    public static event SetRaycastBlockerDlgt SetRaycastBlockerE = null;

    public delegate void SetRaycastBlockerDlgt(bool isBlocking);

    public static void SetRaycastBlock(bool isBlocking)
    {
        if (SetRaycastBlockerE != null)
            SetRaycastBlockerE(isBlocking);
    }
    #endregion

    #region Line
    public static event VoidWithoutParameterDlgt LINEInitE = null;
    public static event LINELoginDlgt LINELoginE = null;
    public static event LINELoginDlgt LINEGuestLoginE = null;

    public delegate void LINELoginDlgt(Action callback);
    public static void LINEInit()
    {
        if (LINEInitE != null)
            LINEInitE();
    }

    public static void LINELogin(Action callback)
    {
        // LINE login and guest login are separate events sharing one delegate type; each call
        // invokes only its own subscribers.
        if (LINELoginE != null)
            LINELoginE(callback);
    }

    public static void LINEGuestLogin(Action callback)
    {
        if (LINEGuestLoginE != null)
            LINEGuestLoginE(callback);
    }
    #endregion

	#region Subscribe Hint
	public static event VoidWithoutParameterDlgt SubscribeHint3E;
	public static event VoidWithoutParameterDlgt SubscribeDailyPuzzleE;

	public static void SubScribeHint3()
	{
		// These two subscription events have no delegate of their own and use the parameterless
		// type from the Core region.
		if(SubscribeHint3E != null)
			SubscribeHint3E();
	}

	public static void SubScribeDailyPuzzle()
	{
		if(SubscribeDailyPuzzleE != null)
			SubscribeDailyPuzzleE();
	}

    #endregion
}
