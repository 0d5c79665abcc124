/*
 * Lets other code play the object's UIPlayTween forward or backward. Both calls pass through a
 * gate that plays only in play mode, unless enabled_on_edit_mode is set. The tween is looked up
 * lazily on first use.
 */
using UnityEngine;

[RequireComponent(typeof(UIPlayTween))]
public class Help_Animation : MonoBehaviour
{
	public bool enabled_on_edit_mode;

	[HideInInspector]
	public UIPlayTween tweenToPlay;

	public void PlayForward()
	{
		PlayAnimation(true);
	}

	public void PlayBackward()
	{
		PlayAnimation(false);
	}

	private void PlayAnimation(bool isForward)
	{
		if (enabled_on_edit_mode)
		{
			PlayTween(isForward);
		}
		else if (Application.isPlaying)
		{
			PlayTween(isForward);
		}
	}

	private void PlayTween(bool isForward)
	{
		if (tweenToPlay == null)
		{
			tweenToPlay = GetComponent<UIPlayTween>();
		}
		tweenToPlay.Play(isForward);
	}
}
