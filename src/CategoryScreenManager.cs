/*
 * Category screen transitions for the UIAnimation base; enabling a UIPlayTweenPlayer starts its
 * tween, because it plays on OnEnable.
 */
using UnityEngine;

public class CategoryScreenManager :UIAnimation
{
    public UIPlayTweenPlayer tweenGroupEnter;
    public UIPlayTweenPlayer tweenGroupExit;

	public UIPlayTween playTween;

    protected override void EnterTween(System.Action callback)
    {
        tweenGroupEnter.enabled = true;
        if(callback != null) callback();
    }
    
    protected override void ExitTween(System.Action callback)
    {
        tweenGroupExit.enabled = true;
		// Exit completes only when playTween finishes, and the handler clears onFinished so it
		// runs once per exit.
		playTween.onFinished.Add(new EventDelegate(()=>
		                                           {
			callback();
			playTween.onFinished.Clear();
		}));
    }
}
