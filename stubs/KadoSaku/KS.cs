// Stand-in for the KadoSaku 6 SDK (KadoSaku6.Api.KS): a reward that is ready after CacheReward and granted when shown; nothing is shown.
using System;
using UnityEngine;

namespace KadoSaku6.Api
{
	public interface IActionResult
	{
		bool IsSuccess { get; }
	}

	public interface IInAppRewardModel
	{
	}

	public static class KS
	{
		public interface IAnalyticsData
		{
			void getUserSession(Action<string> callback);
			void getUserId(Action<string> callback);
		}

		class ActionResult : IActionResult
		{
			public bool IsSuccess { get; set; }
		}

		class InAppRewardModel : IInAppRewardModel
		{
		}

		static IAnalyticsData userData;
		static bool rewardReady;
		static bool rewardShowing;

		/// <summary>The stand-in SDK is ready once it has been given its user data source.</summary>
		public static bool IsInitComplete
		{
			get { return userData != null; }
		}

		public static bool IsRewardReady
		{
			get { return rewardReady; }
		}

		/// <summary>True only while ShowIncentivizedReward runs (the stand-in shows nothing).</summary>
		public static bool IsRewardShowing
		{
			get { return rewardShowing; }
		}

		public static class User
		{
			public static void UpdateUserData(IAnalyticsData data)
			{
				userData = data;
				Debug.Log("[KadoSaku] user data source set");
				if (data == null)
					return;
				data.getUserSession(delegate (string session) { Debug.Log("[KadoSaku] user session " + session); });
				data.getUserId(delegate (string id) { Debug.Log("[KadoSaku] user id " + id); });
			}
		}

		public static class Reward
		{
			public static void CacheReward(Action<IActionResult> callback)
			{
				ActionResult result = new ActionResult();
				if (IsInitComplete)
				{
					rewardReady = true;
					result.IsSuccess = true;
					Debug.Log("[KadoSaku] reward cached");
				}
				else
				{
					Debug.Log("[KadoSaku] CacheReward before init: failed");
				}
				if (callback != null)
					callback(result);
			}

			/// <summary>
			/// With a ready reward: grants it (onReward), closes (onClose), then reports success; the
			/// reward must be cached again. Without one: reports failure only.
			/// </summary>
			public static void ShowIncentivizedReward(string incentiveId, Action<IInAppRewardModel> onReward, Action onClose, Action<IActionResult> callback)
			{
				ActionResult result = new ActionResult();
				if (!rewardReady)
				{
					Debug.Log("[KadoSaku] ShowIncentivizedReward " + incentiveId + ": no reward ready");
					if (callback != null)
						callback(result);
					return;
				}
				rewardReady = false;
				rewardShowing = true;
				Debug.Log("[KadoSaku] ShowIncentivizedReward " + incentiveId + ": reward granted");
				try
				{
					if (onReward != null)
						onReward(new InAppRewardModel());
					if (onClose != null)
						onClose();
				}
				finally
				{
					rewardShowing = false;
				}
				result.IsSuccess = true;
				if (callback != null)
					callback(result);
			}
		}
	}
}
