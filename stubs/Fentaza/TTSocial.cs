// Stand-in for Fentaza's social SDK (Fentaza.Social): Facebook / Twitter posts that print and succeed, an Instagram login with a follow list kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Fentaza.Social
{
	public class SocialResult
	{
		public bool IsSuccess { get; set; }
		public bool Cancelled { get; set; }
		public string Error { get; set; }

		internal static SocialResult Succeeded()
		{
			SocialResult result = new SocialResult();
			result.IsSuccess = true;
			return result;
		}
	}

	public class InstagramUser
	{
		public string Username { get; set; }
	}

	public class InstagramFollowResult
	{
		public bool IsFollowing { get; set; }
		public string Error { get; set; }
	}

	public class InstagramFollowingResult
	{
		public InstagramUser[] UserList { get; set; }
		public string Error { get; set; }
	}

	public static class TTSocial
	{
		static FacebookSocial facebook = new FacebookSocial();
		static TwitterSocial twitter = new TwitterSocial();
		static InstagramSocial instagram = new InstagramSocial();

		public static FacebookSocial Facebook { get { return facebook; } }
		public static TwitterSocial Twitter { get { return twitter; } }
		public static InstagramSocial Instagram { get { return instagram; } }

		internal static string Describe(Texture2D image)
		{
			if (image == null)
				return "no image";
			return image.width + "x" + image.height + " image";
		}
	}

	public class FacebookSocial
	{
		public void Logout(Action<SocialResult> callback)
		{
			Debug.Log("[Social] Facebook logout" + (global::Facebook.Unity.FB.IsLoggedIn ? "" : " (was not logged in)"));
			global::Facebook.Unity.FB.LogOut();
			if (callback != null)
				callback(SocialResult.Succeeded());
		}

		public void PostImage(string message, Texture2D image, Action<SocialResult> callback)
		{
			Debug.Log("[Social] Facebook post \"" + message + "\" with " + TTSocial.Describe(image));
			if (callback != null)
				callback(SocialResult.Succeeded());
		}
	}

	public class TwitterSocial
	{
		public void PostImage(string message, Texture2D image, Action<SocialResult> callback)
		{
			Debug.Log("[Social] Twitter post \"" + message + "\" with " + TTSocial.Describe(image));
			if (callback != null)
				callback(SocialResult.Succeeded());
		}
	}

	/// <summary>Login always succeeds; following needs a login and is remembered for the run.</summary>
	public class InstagramSocial
	{
		bool loggedIn;
		List<string> following = new List<string>();

		public void Login(Action<SocialResult> callback)
		{
			loggedIn = true;
			Debug.Log("[Social] Instagram login");
			if (callback != null)
				callback(SocialResult.Succeeded());
		}

		public void FollowUser(string userId, Action<SocialResult> callback)
		{
			SocialResult result = new SocialResult();
			if (!loggedIn)
			{
				result.Error = "Instagram: not logged in";
			}
			else
			{
				if (!following.Contains(userId))
					following.Add(userId);
				result.IsSuccess = true;
			}
			Debug.Log("[Social] Instagram follow " + userId + (result.IsSuccess ? "" : ": " + result.Error));
			if (callback != null)
				callback(result);
		}

		public void CheckFollowUser(string userId, Action<InstagramFollowResult> callback)
		{
			InstagramFollowResult result = new InstagramFollowResult();
			if (!loggedIn)
				result.Error = "Instagram: not logged in";
			else
				result.IsFollowing = following.Contains(userId);
			Debug.Log("[Social] Instagram is following " + userId + ": " + (result.Error ?? result.IsFollowing.ToString()));
			if (callback != null)
				callback(result);
		}

		public void GetFollowing(Action<InstagramFollowingResult> callback)
		{
			InstagramFollowingResult result = new InstagramFollowingResult();
			if (!loggedIn)
			{
				result.Error = "Instagram: not logged in";
				result.UserList = new InstagramUser[0];
			}
			else
			{
				result.UserList = new InstagramUser[following.Count];
				for (int i = 0; i < following.Count; i++)
				{
					result.UserList[i] = new InstagramUser();
					result.UserList[i].Username = following[i];
				}
			}
			Debug.Log("[Social] Instagram following: " + (result.Error ?? result.UserList.Length + " users"));
			if (callback != null)
				callback(result);
		}
	}
}

namespace Fentaza.Social.Twitter
{
	/// <summary>The app's Twitter keys; this build has none configured (empty).</summary>
	public static class TwitterSettings
	{
		public static string ApiKey { get { return ""; } }
		public static string ApiSecret { get { return ""; } }
	}

	public class TwitterSNSAgent
	{
		public static event Action<string> OnUserFollowed;
		public static event Action<string, string> OnFailedToFollowUser;

		internal static void Followed(string screenName)
		{
			if (OnUserFollowed != null)
				OnUserFollowed(screenName);
		}

		internal static void FailedToFollow(string screenName, string error)
		{
			if (OnFailedToFollowUser != null)
				OnFailedToFollowUser(screenName, error);
		}
	}

	/// <summary>Follows at once and reports it through TwitterSNSAgent's events.</summary>
	public class TwitterSNS
	{
		static TwitterSNS instance;

		public static TwitterSNS Instance()
		{
			if (instance == null)
				instance = new TwitterSNS();
			return instance;
		}

		public void Init(string apiKey, string apiSecret)
		{
			Debug.Log("[Twitter] Init" + (string.IsNullOrEmpty(apiKey) ? " (no API key)" : ""));
		}

		public void FollowUser(string screenName)
		{
			if (string.IsNullOrEmpty(screenName))
			{
				Debug.Log("[Twitter] follow: no screen name");
				TwitterSNSAgent.FailedToFollow(screenName, "no screen name given");
				return;
			}
			Debug.Log("[Twitter] followed @" + screenName);
			TwitterSNSAgent.Followed(screenName);
		}
	}
}
