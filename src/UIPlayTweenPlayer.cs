/*
 * Each enable plays the sibling UIPlayTween in the isForward direction. When it finishes, the
 * component unhooks its handler and disables itself, so setting enabled to true plays the tween
 * again.
 */
using UnityEngine;

public class UIPlayTweenPlayer : MonoBehaviour 
{

	UIPlayTween tweenToPlay;

	EventDelegate onComplete;
	public bool isForward = true;

	void OnEnable()
	{
		tweenToPlay = GetComponent<UIPlayTween>();
		onComplete = new EventDelegate(OnComplete);
		tweenToPlay.Play(isForward);
		tweenToPlay.onFinished.Add(onComplete);
	}

	void OnComplete()
	{
		tweenToPlay.onFinished.Remove(onComplete);
		enabled = false;
	}
}
