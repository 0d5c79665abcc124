// Stand-in for the LINE SDK's login: keeps a logged-in flag and answers each login with a generated user id.
using System;
using UnityEngine;

namespace LineSDK
{
	public static class LineLogin
	{
		public static bool IsLoggedIn;
		static string userId;

		/// <summary>Calls back (true, user id); a second login keeps the same user.</summary>
		public static void Login(Action<bool, string> callback)
		{
			if (!IsLoggedIn || userId == null)
			{
				userId = "U" + Guid.NewGuid().ToString("N");
				IsLoggedIn = true;
			}
			Debug.Log("[LINE] Login: " + userId);
			if (callback != null)
				callback(true, userId);
		}
	}
}
