// Stand-in for Google Play Games' PlayGamesPlatform: holds the signed-in state (shared with the Fentaza.GameService stand-in) and signs out.
using System;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		static PlayGamesPlatform instance;

		/// <summary>Whether a player is signed in; Fentaza.GameService's Authenticate sets it.</summary>
		internal bool signedIn;
		internal string playerId;

		public static PlayGamesPlatform Instance
		{
			get
			{
				if (instance == null)
					instance = new PlayGamesPlatform();
				return instance;
			}
		}

		internal void SignIn()
		{
			signedIn = true;
			playerId = "g" + Guid.NewGuid().ToString("N").Substring(0, 12);
			Debug.Log("[GooglePlayGames] signed in as " + playerId);
		}

		public void SignOut(Action callback)
		{
			Debug.Log("[GooglePlayGames] SignOut" + (signedIn ? " " + playerId : " (was not signed in)"));
			signedIn = false;
			playerId = null;
			if (callback != null)
				callback();
		}
	}
}
