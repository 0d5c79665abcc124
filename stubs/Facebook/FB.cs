// Stand-in for the Facebook SDK for Unity (Facebook.Unity.FB and its result types): a logged-in flag and a Graph API with no data.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public interface IResult
	{
		string Error { get; }
		string RawResult { get; }
	}

	public interface ILoginResult : IResult
	{
	}

	public interface IGraphResult : IResult
	{
	}

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod
	{
		GET
	}

	class FacebookResult : ILoginResult, IGraphResult
	{
		public string Error { get; set; }
		public string RawResult { get; set; }
	}

	public static class FB
	{
		static bool loggedIn;
		static string userId;

		public static bool IsLoggedIn
		{
			get { return loggedIn; }
		}

		/// <summary>Logs in at once (a generated user) and calls back with no error.</summary>
		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			List<string> asked = new List<string>();
			if (permissions != null)
				asked.AddRange(permissions);
			if (!loggedIn)
			{
				loggedIn = true;
				userId = Guid.NewGuid().ToString("N").Substring(0, 15);
			}
			Debug.Log("[Facebook] LogInWithReadPermissions [" + string.Join(", ", asked.ToArray()) + "]: user " + userId);
			FacebookResult result = new FacebookResult();
			result.RawResult = "{\"user_id\":\"" + userId + "\",\"granted_permissions\":\"" + string.Join(",", asked.ToArray()) + "\"}";
			if (callback != null)
				callback(result);
		}

		/// <summary>
		/// The stand-in has no Graph data: logged out, the call fails; logged in, it answers an empty
		/// body (nothing found, so a page is not liked).
		/// </summary>
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null)
		{
			FacebookResult result = new FacebookResult();
			if (!loggedIn)
			{
				result.Error = "not logged in";
				result.RawResult = "";
			}
			else
			{
				result.RawResult = "";
			}
			Debug.Log("[Facebook] API " + method + " " + query + (result.Error != null ? ": " + result.Error : ": no data"));
			if (callback != null)
				callback(result);
		}

		/// <summary>Used by the Fentaza.Social stand-in's Facebook logout.</summary>
		internal static void LogOut()
		{
			loggedIn = false;
			userId = null;
		}
	}
}
