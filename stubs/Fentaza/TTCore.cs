// Stand-in for Fentaza's core SDK (Fentaza.Core.TTCore): Init succeeds at once; the internet is there when the web stand-in folder is set.
using System;
using UnityEngine;

namespace Fentaza.Core
{
	public static class TTCore
	{
		static bool initialized;

		public static void Init(Action<bool, Exception> callback)
		{
			Debug.Log("[TTCore] Init" + (initialized ? " (again)" : ""));
			initialized = true;
			if (callback != null)
				callback(true, null);
		}

		/// <summary>Online exactly when the web stand-in folder (WWW's server) is set.</summary>
		public static bool CheckInternetConnection()
		{
			return !string.IsNullOrEmpty(Application.webDir);
		}
	}
}
