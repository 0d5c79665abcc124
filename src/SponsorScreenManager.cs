/*
 * Animates the sponsor screen by enabling enter and exit tween player components; a back-button
 * event or Escape plays the exit, then asks the screen event manager to go to the category screen.
 * The exit callback waits on playTween's finished list.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class SponsorScreenManager : UIAnimation
{
    public UIPlayTweenPlayer tweenGroupEnter;
    public UIPlayTweenPlayer tweenGroupExit;
    public UIPlayTween playTween;

    private void OnEnable()
    {
        ScreenEventManager.onBackBtnPressedE += OnBackBtnPressed;
    }

    protected override void EnterTween(Action callback)
    {
        tweenGroupEnter.enabled= true;

        if (callback != null)
        {
            // The enter callback runs at once, not after the enter tween finishes.
            callback();
        }
    }

    protected override void ExitTween(Action callback)
    {
        tweenGroupExit.enabled =true;
        playTween.onFinished.Add(new EventDelegate(() =>
        {
            callback();
            // Clearing after the callback stops a later exit from running this callback again.
            playTween.onFinished.Clear();
        }));
    
    }

    private void Update() { 
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtnPressed();
        }
    }

    private void OnBackBtnPressed() {
        ExitTween(() =>
        {
            ScreenEventManager.OnGoToCategory();
        });
       
    }



    private void OnDisable()
    {
        ScreenEventManager.onBackBtnPressedE -= OnBackBtnPressed;
    }
}
