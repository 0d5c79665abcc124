using System;
using UnityEngine;
using LineSDK;

/// <summary>
/// Listener for the LINE events. It subscribes while enabled, so a disabled instance gets no calls.
/// </summary>
public class TTS_LINE : MonoBehaviour
{
	void OnEnable()
	{
		TTS_PlatformEvents.LINELoginE += Login;
	}

	void OnDisable()
	{
		TTS_PlatformEvents.LINELoginE -= Login;
	}

	/// <summary>
	/// Signs in, keeps the login in the player settings and then runs the callback; a failed login
	/// only logs, and the callback does not run.
	/// </summary>
	void Login(Action callback)
	{
		LineLogin.Login((isSuccess, userID) =>
		{
			if (!isSuccess)
			{
				Debug.Log("LINE login failed");
				return;
			}
			GameController.Instance.player_settings.isLoginLine = true;
			GameController.Instance.player_settings.SaveData();
			if (callback != null)
				callback();
		});
	}
}
