/*
 * Shows and hides the gameplay screen with two tweens, running the caller's callback when the
 * matching tween finishes; hiding also returns puzzle letters to the pool and resets word
 * selection before the exit tween plays.
 */
using UnityEngine;

public class UI_Gameplay_Controller : BaseUIView {
    public GameObject gamePlayScreen;
    public UIPlayTween enterAnimation;
    public UIPlayTween exitAnimation;

    public override void ShowAction(System.Action callback) {
        gamePlayScreen.SetActive(true);

        enterAnimation.Play();
        // Clearing first keeps only this call's listener, so callbacks from earlier shows do not
        // fire again.
        enterAnimation.onFinished.Clear();
        enterAnimation.onFinished.Add(new EventDelegate(() => {
            if (callback != null)
                callback();
        }));
    }

    public override void HideAction(System.Action callback) {
        GameEvents.PoolAllPuzzleLetter();
        GameEvents.OnShowTinionGameplay(false);

        exitAnimation.onFinished.Clear();
        exitAnimation.onFinished.Add(new EventDelegate(() => {
            gamePlayScreen.SetActive(false);
            // The callback is invoked without a null check, so HideAction expects a non-null
            // callback.
            callback();
        }));

        GameplayEvents.OnNoWordSelected();

        exitAnimation.Play();
    }
}
