/*
 * A static event hub: each public static event has a matching static method that raises it only
 * when at least one handler is subscribed, so nothing happens when nobody listens. Listeners add
 * themselves with += in OnEnable and remove themselves in OnDisable, as UI_Controller, Help_Grid
 * and Help_WrapContent do. Callback arguments such as OnComplete and onFail pass through
 * unchanged; whether and when they run is up to the subscriber. Because the events are static, a
 * subscription outlives its subscriber and scene loads unless it is removed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Event : MonoBehaviour
{
	/// <summary>
	/// Carries a tick count; both the battery tick and the hint cooldown tick events use this
	/// signature.
	/// </summary>
	public delegate void OnBatteryTickHandler(int tickCount);

	public delegate void ButtonActionHandler();

	/// <summary>
	/// Carries one bool; the back-button visibility and mute-on-ads events use this signature.
	/// </summary>
	public delegate void ButtonStatusHandler(bool state);

	public delegate void MusicHandler(MusicState state);

	public delegate void SFXHandler(SFXState state);

	public delegate void VoiceHandler(VoiceState state);

	public delegate void OnPuzzleResizedHandler();

	public delegate void OnLetterAnimationResizedHandler(int newSize);

	public delegate void GameAnalyticHandler(GAME_ANALYTIC analytic, Dictionary<string, object> custom_data);

	public delegate void DebugAnalyticHandler(string event_name, Dictionary<string, object> custom_data);

	/// <summary>
	/// The raiser passes completion and failure callbacks along with the ad source, and the
	/// subscriber decides which one to call.
	/// </summary>
	public delegate void VideoAdsHandler(SourceAdsEnum _source, Action OnComplete, Action onFail);

	public delegate void IntersitialHandler(Action OnComplete, Action onFail);

	public delegate void IAPHandler(ItemIDEnum itemID, Action OnComplete, Action onFail);

	/// <summary>
	/// Same as IAPHandler, except the completion callback receives an int.
	/// </summary>
	public delegate void IAPHandlerWithCallback(ItemIDEnum itemID, Action<int> OnComplete, Action OnFail);

	public delegate void OnGameObjectPosition_Handler(Transform position, BUTTON_TUTORIAL btn);

	public static event ButtonActionHandler OnAutoHideBannerE;

	public static event ButtonActionHandler OnButtonBackE;

	public static event ButtonActionHandler OnShowStarterPackE;

	public static event ButtonActionHandler OnShowActiveEventE;

	public static event ButtonStatusHandler OnMuteSoundOnAds;

	public static event MusicHandler PlayMusicE;

	public static event VoiceHandler PlayVoiceE;

	public static event SFXHandler PlaySfxE;

	/// <summary>
	/// Raised by OnScreenAnchored. Help_Grid and Help_WrapContent resize to ScreenWidth when it
	/// fires.
	/// </summary>
	public static event ButtonActionHandler OnScreenAnchoredE;

	/// <summary>
	/// Raised by ShowBackButton, which UI_Controller calls on every completed screen change.
	/// </summary>
	public static event ButtonStatusHandler OnShowBackButtonE;

	public static event ButtonActionHandler OnUpdateStatusBarE;

	public static event ButtonActionHandler OnUpdateHintStatesE;

	public static event ButtonActionHandler OnGameActionE;

	public static event OnBatteryTickHandler onBatteryTickE;

	public static event OnBatteryTickHandler OnHintCooldownTickE;

	public static event OnPuzzleResizedHandler onPuzzleResizedE;

	public static event OnLetterAnimationResizedHandler onLetterAnimationResizedE;

	public static event ButtonActionHandler OnChangeColorThemeE;

	public static event GameAnalyticHandler PushAnalyticE;

	public static event DebugAnalyticHandler OnDebugAnalyticE;

	public static event VideoAdsHandler ShowVideoAdsE;

	public static event IntersitialHandler ShowIntersitialAdsE;

	public static event IAPHandler BuyIAPE;

	public static event IAPHandlerWithCallback BuyIAPWithCallBackE;

	public static event OnGameObjectPosition_Handler onGameObjectPositionE;

	public static void OnAutoHideBanner()
	{
		// Every raiser below follows this pattern: the null check skips the call when no handler
		// is subscribed, because invoking a null event delegate throws a NullReferenceException.
		if (UI_Event.OnAutoHideBannerE != null)
		{
			UI_Event.OnAutoHideBannerE();
		}
	}

	public static void OnButtonBack()
	{
		if (UI_Event.OnButtonBackE != null)
		{
			UI_Event.OnButtonBackE();
		}
	}

	public static void OnShowStarterPack()
	{
		if (UI_Event.OnShowStarterPackE != null)
		{
			UI_Event.OnShowStarterPackE();
		}
	}

	public static void OnShowActiveEvent()
	{
		if (UI_Event.OnShowActiveEventE != null)
		{
			UI_Event.OnShowActiveEventE();
		}
	}

	public static void MuteSoundOnAds(bool status)
	{
		if (UI_Event.OnMuteSoundOnAds != null)
		{
			UI_Event.OnMuteSoundOnAds(status);
		}
	}

	public static void PlayMusic(MusicState state)
	{
		if (UI_Event.PlayMusicE != null)
		{
			UI_Event.PlayMusicE(state);
		}
	}

	public static void PlayVoice(VoiceState state)
	{
		if (UI_Event.PlayVoiceE != null)
		{
			UI_Event.PlayVoiceE(state);
		}
	}

	public static void PlaySfx(SFXState state)
	{
		if (UI_Event.PlaySfxE != null)
		{
			UI_Event.PlaySfxE(state);
		}
	}

	public static void OnScreenAnchored()
	{
		if (UI_Event.OnScreenAnchoredE != null)
		{
			UI_Event.OnScreenAnchoredE();
		}
	}

	public static void ShowBackButton(bool status)
	{
		if (UI_Event.OnShowBackButtonE != null)
		{
			UI_Event.OnShowBackButtonE(status);
		}
	}

	public static void OnUpdateStatusBar()
	{
		if (UI_Event.OnUpdateStatusBarE != null)
		{
			UI_Event.OnUpdateStatusBarE();
		}
	}

	/// <summary>
	/// Raises OnUpdateHintStatesE.
	/// </summary>
	public static void regen()
	{
		if (UI_Event.OnUpdateHintStatesE != null)
		{
			UI_Event.OnUpdateHintStatesE();
		}
	}

	public static void OnGameAction()
	{
		if (UI_Event.OnGameActionE != null)
		{
			UI_Event.OnGameActionE();
		}
	}

	public static void OnBatteryTick(int tickCount)
	{
		if (UI_Event.onBatteryTickE != null)
		{
			UI_Event.onBatteryTickE(tickCount);
		}
	}

	public static void OnHintCooldownTick(int tickCount)
	{
		if (UI_Event.OnHintCooldownTickE != null)
		{
			UI_Event.OnHintCooldownTickE(tickCount);
		}
	}

	public static void OnPuzzleResized()
	{
		if (UI_Event.onPuzzleResizedE != null)
		{
			UI_Event.onPuzzleResizedE();
		}
	}

	public static void OnLetterAnimationResized(int size)
	{
		if (UI_Event.onLetterAnimationResizedE != null)
		{
			UI_Event.onLetterAnimationResizedE(size);
		}
	}

	public static void OnChangeColorTheme()
	{
		if (UI_Event.OnChangeColorThemeE != null)
		{
			UI_Event.OnChangeColorThemeE();
		}
	}

	/// <summary>
	/// Every subscriber receives the same dictionary instance, so a handler that changes it affects
	/// the handlers after it.
	/// </summary>
	public static void PushAnalytic(GAME_ANALYTIC analytic, Dictionary<string, object> custom_data)
	{
		if (UI_Event.PushAnalyticE != null)
		{
			UI_Event.PushAnalyticE(analytic, custom_data);
		}
	}

	public static void DebugAnalytic(string event_name, Dictionary<string, object> custom_data)
	{
		if (UI_Event.OnDebugAnalyticE != null)
		{
			UI_Event.OnDebugAnalyticE(event_name, custom_data);
		}
	}

	/// <summary>
	/// Both callbacks default to null and are forwarded as they are. With no subscriber, no ad is
	/// shown and neither callback runs.
	/// </summary>
	public static void ShowVideoAds(SourceAdsEnum _source, Action onVideoCompleted = null, Action onCloseVideo = null)
	{
		if (UI_Event.ShowVideoAdsE != null)
		{
			UI_Event.ShowVideoAdsE(_source, onVideoCompleted, onCloseVideo);
		}
	}

	public static void ShowIntersitialAds(Action OnComplete = null, Action onFail = null)
	{
		if (UI_Event.ShowIntersitialAdsE != null)
		{
			UI_Event.ShowIntersitialAdsE(OnComplete, onFail);
		}
	}

	/// <summary>
	/// With no subscriber, nothing is bought and neither callback runs, so the caller gets no
	/// completion or failure signal.
	/// </summary>
	public static void BuyIAP(ItemIDEnum itemID, Action OnComplete, Action onFail)
	{
		if (UI_Event.BuyIAPE != null)
		{
			UI_Event.BuyIAPE(itemID, OnComplete, onFail);
		}
	}

	public static void BuyIAPWithCallback(ItemIDEnum itemID, Action<int> OnComplete, Action OnFail)
	{
		if (UI_Event.BuyIAPWithCallBackE != null)
		{
			UI_Event.BuyIAPWithCallBackE(itemID, OnComplete, OnFail);
		}
	}

	/// <summary>
	/// Forwards a transform together with the tutorial button it belongs to.
	/// </summary>
	public static void OnGameObjectPosition(Transform position, BUTTON_TUTORIAL btn)
	{
		if (UI_Event.onGameObjectPositionE != null)
		{
			UI_Event.onGameObjectPositionE(position, btn);
		}
	}
}
