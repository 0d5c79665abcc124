/*
 * Shows and hides the settings popup with tweens. The back button is disabled while a tween runs.
 * It is re-enabled in the tween's finish handler, where IsShowing is updated and the caller's
 * callback runs. While enabled, the controller listens for the screen-anchored event and hides the
 * screen at once, without a tween.
 */
using UnityEngine;
using System;

public class UI_Pop_Settings_Controller : BaseUIView
{
    public GameObject settingScreen;
    public UIPlayTween enterAnimation;
    public UIPlayTween exitAnimation;
    public bool IsShowing = false;

    private void OnEnable()
    {
        UI_Event.OnScreenAnchoredE += UI_Event_OnScreenAnchoredE;
    }

    private void OnDisable()
    {
        UI_Event.OnScreenAnchoredE -= UI_Event_OnScreenAnchoredE;
    }

    void UI_Event_OnScreenAnchoredE()
    {
        // This leaves IsShowing unchanged, so it can stay true after the screen is hidden.
        settingScreen.SetActive(false);
    }

    public override void ShowAction(Action callback)
    {
        UI_Controller.Instance.SettBackButtonState(false);
        settingScreen.SetActive(true);

        // Clearing means only the current callback fires when this tween ends.
        enterAnimation.onFinished.Clear();
        enterAnimation.onFinished.Add(new EventDelegate(() =>
        {
            IsShowing = true;
            UI_Controller.Instance.SettBackButtonState(true);
            if (callback != null) callback();
        }));
        enterAnimation.Play(true);
    }

    public override void HideAction(Action callback)
    {
        UI_Controller.Instance.SettBackButtonState(false);
        // Clearing means only the current callback fires when this tween ends.
        exitAnimation.onFinished.Clear();
        exitAnimation.onFinished.Add(new EventDelegate(() =>
        {
            IsShowing = false;
            settingScreen.SetActive(false);
            UI_Controller.Instance.SettBackButtonState(true);
            if (callback != null) callback();
        }));
        exitAnimation.Play(true);
    }
}
