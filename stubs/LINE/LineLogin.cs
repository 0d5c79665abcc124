// Stand-in for the LINE SDK's login: signs in a generated user, who stays signed in for the run.
using System;
using UnityEngine;

namespace LineSDK
{
	public static class LineLogin
	{
		static string userId;

		/// <summary>Calls back (true, user id); a second login keeps the same user.</summary>
		public static void Login(Action<bool, string> callback)
		{
			if (userId == null)
				userId = "U" + Guid.NewGuid().ToString("N");
			Debug.Log("[LINE] Login: " + userId);
			if (callback != null)
				callback(true, userId);
		}
	}
}
