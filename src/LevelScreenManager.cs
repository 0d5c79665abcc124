/*
 * Animates the level screen in and out. Entering enables the enter tween group and runs the
 * callback at once. Exiting enables the exit group and runs the callback when the play tween
 * finishes.
 */
using UnityEngine;

public class LevelScreenManager : UIAnimation {

    public UIPlayTweenPlayer tweenGroupEnter;
    public UIPlayTweenPlayer tweenGroupExit;
    public UIPlayTween playTween;

    protected override void EnterTween( System.Action callback )
    {
        tweenGroupEnter.enabled = true;
        if ( callback != null )
        {
            callback();
        }
    }

    protected override void ExitTween( System.Action callback ) {
        tweenGroupExit.enabled = true;
        playTween.onFinished.Add( new EventDelegate( () => {
            callback();
            playTween.onFinished.Clear();
        } ) );
    }

}
