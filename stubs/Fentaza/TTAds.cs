// Stand-in for Fentaza's ads SDK (Fentaza.Ads): banner, interstitial and rewarded video that are ready after Cache and complete when shown; nothing is shown.
using System;
using UnityEngine;

namespace Fentaza.Ads
{
	public class AdsActionEventArgs : EventArgs
	{
		public bool IsSuccess { get; set; }
		public Exception Error { get; set; }

		internal static AdsActionEventArgs Succeeded()
		{
			AdsActionEventArgs e = new AdsActionEventArgs();
			e.IsSuccess = true;
			return e;
		}

		internal static AdsActionEventArgs Failed(string message)
		{
			AdsActionEventArgs e = new AdsActionEventArgs();
			e.Error = new Exception(message);
			return e;
		}
	}

	/// <summary>What a watched rewarded video granted.</summary>
	public class AdsReward
	{
	}

	public static class TTAds
	{
		static BannerAds banner = new BannerAds();
		static InterstitialAds interstitial = new InterstitialAds();
		static RewardedVideoAds rewardedVideo = new RewardedVideoAds();

		public static BannerAds Banner { get { return banner; } }
		public static InterstitialAds Interstitial { get { return interstitial; } }
		public static RewardedVideoAds RewardedVideo { get { return rewardedVideo; } }

		internal static void Report(object sender, EventHandler<AdsActionEventArgs> callback, AdsActionEventArgs e)
		{
			if (callback != null)
				callback(sender, e);
		}
	}

	public class BannerAds
	{
		bool ready;
		bool showing;

		public bool IsBannerReady { get { return ready; } }

		public void Cache(EventHandler<AdsActionEventArgs> callback)
		{
			ready = true;
			Debug.Log("[Ads] Banner cached");
			TTAds.Report(this, callback, AdsActionEventArgs.Succeeded());
		}

		public void Show(EventHandler<AdsActionEventArgs> callback)
		{
			if (!ready)
			{
				Debug.Log("[Ads] Banner show: not ready");
				TTAds.Report(this, callback, AdsActionEventArgs.Failed("banner is not cached"));
				return;
			}
			showing = true;
			Debug.Log("[Ads] Banner shown");
			TTAds.Report(this, callback, AdsActionEventArgs.Succeeded());
		}

		/// <summary>Removes the banner; it must be cached again before it can show.</summary>
		public void Destroy()
		{
			Debug.Log("[Ads] Banner destroyed" + (showing ? "" : " (was not showing)"));
			showing = false;
			ready = false;
		}
	}

	public class InterstitialAds
	{
		bool ready;

		public bool IsInterstitialReady { get { return ready; } }

		public void Cache(EventHandler<AdsActionEventArgs> callback)
		{
			ready = true;
			Debug.Log("[Ads] Interstitial cached");
			TTAds.Report(this, callback, AdsActionEventArgs.Succeeded());
		}

		/// <summary>Ready: uses the ad, then onAfterShow, onClosed and a success callback. Not ready: a failure callback only.</summary>
		public void Show(Action onClosed, Action onAfterShow, EventHandler<AdsActionEventArgs> callback)
		{
			if (!ready)
			{
				Debug.Log("[Ads] Interstitial show: not ready");
				TTAds.Report(this, callback, AdsActionEventArgs.Failed("interstitial is not cached"));
				return;
			}
			ready = false;
			Debug.Log("[Ads] Interstitial shown and closed");
			if (onAfterShow != null)
				onAfterShow();
			if (onClosed != null)
				onClosed();
			TTAds.Report(this, callback, AdsActionEventArgs.Succeeded());
		}
	}

	public class RewardedVideoAds
	{
		bool ready;

		public bool IsRewardedVideoReady { get { return ready; } }

		public void Cache(EventHandler<AdsActionEventArgs> callback)
		{
			ready = true;
			Debug.Log("[Ads] RewardedVideo cached");
			TTAds.Report(this, callback, AdsActionEventArgs.Succeeded());
		}

		/// <summary>Ready: uses the video, then onRewarded, onClosed and a success callback. Not ready: a failure callback only.</summary>
		public void Show(Action<AdsReward> onRewarded, Action onClosed, EventHandler<AdsActionEventArgs> callback)
		{
			if (!ready)
			{
				Debug.Log("[Ads] RewardedVideo show: not ready");
				TTAds.Report(this, callback, AdsActionEventArgs.Failed("rewarded video is not cached"));
				return;
			}
			ready = false;
			Debug.Log("[Ads] RewardedVideo watched to the end");
			if (onRewarded != null)
				onRewarded(new AdsReward());
			if (onClosed != null)
				onClosed();
			TTAds.Report(this, callback, AdsActionEventArgs.Succeeded());
		}
	}
}
