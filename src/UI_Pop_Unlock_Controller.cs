/*
 * Runs the unlock confirmation popup. ShowAction opens the dialog, binds OK to a coroutine and
 * plays the enter tween, and the callback runs when the tween finishes. HideAction plays the tween
 * backwards and closes the dialog when it ends. OK shows the unlocked panel for three seconds,
 * clears the OK handler, selects level 0 of the current category and opens the gameplay screen.
 * CustomAction only runs the callback.
 */
using System.Collections;
using UnityEngine;
using System;

public class UI_Pop_Unlock_Controller : BaseUIView
{
    public GameObject popUpDialog;
    public GameObject unlocked;
    public UIButton okButton;

    public UIPlayTween enterAnimation;

    public override void ShowAction(Action callback)
    {
        popUpDialog.SetActive(true);

        // Cleared first, so a show after a hide without OK leaves one delegate; it is cleared
        // again after the yes coroutine completes.
        okButton.onClick.Clear();
        okButton.onClick.Add(new EventDelegate(() => { StartCoroutine(OnYesPressed()); }));
        enterAnimation.Play(true);

        // The finish handler is replaced after Play is called, so it relies on the tween ending on
        // a later frame.
        enterAnimation.onFinished.Clear();
        enterAnimation.onFinished.Add(new EventDelegate(() => { if (callback != null) callback(); }));
    }

    public override void HideAction(Action callback)
    {
        enterAnimation.Play(false);

        enterAnimation.onFinished.Clear();
        enterAnimation.onFinished.Add(new EventDelegate(() => { 
            popUpDialog.SetActive(false);
            if (callback != null) callback();
        }));
    }

    public override void CustomAction(Action callback)
    {
        if (callback != null) callback();
    }

    IEnumerator OnYesPressed()
    {
        unlocked.SetActive(true);
        // The dialog is closed directly rather than through HideAction, so no hide callback runs
        // here.
        popUpDialog.SetActive(false);
        yield return new WaitForSeconds(3);
        unlocked.SetActive(false);

        // Clearing after the wait means a press during the three seconds can start a second
        // coroutine.
        okButton.onClick.Clear();

        // The selected category always starts at level index 0.
        GameEvents.OnLevelSelected(PuzzleDatabase.Instance.currentSelectedCategory, 0);
        UI_Controller.Instance.GoToView(MAIN_SCREEN_NAMES.GAME_PLAY);
    }


}
