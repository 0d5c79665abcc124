/*
 * Steps through an array of tweens one at a time, wrapping at both ends. It plays the selected
 * tween forward, but only in play mode.
 */
using UnityEngine;

public class Help_Animation_Sequence : MonoBehaviour
{
	public UIPlayTween[] Animations;

	/// <summary>
	/// Starts at -1 so that the first PlayNext selects index 0 and the first PlayPrev selects the
	/// last index.
	/// </summary>
	public int currentIndex = -1;

	public void PlayNext()
	{
		currentIndex++;
		if (currentIndex >= Animations.Length)
		{
			currentIndex = 0;
		}
		PlayTween();
	}

	public void PlayPrev()
	{
		currentIndex--;
		if (currentIndex < 0)
		{
			currentIndex = Animations.Length - 1;
		}
		PlayTween();
	}

	private void PlayTween()
	{
		if (Application.isPlaying)
		{
			Animations[currentIndex].Play(true);
		}
	}
}
