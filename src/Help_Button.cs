/*
 * Takes over a UIButton's press and release callbacks. A press plays the OnPress tween. A release
 * plays OnReleased, or plays OnPress in reverse when OnReleased is unset. The isPressed flag drops
 * a repeated press and a release that had no press before it.
 */
using UnityEngine;

[RequireComponent(typeof(UIButton))]
public class Help_Button : MonoBehaviour
{
	public UIButton myButton;

	public bool isPressed;

	public UIPlayTween OnPress;

	public UIPlayTween OnReleased;

	private void Start()
	{
		InitButtonHelper();
	}

	public void InitButtonHelper()
	{
		isPressed = false;
		if (!myButton)
		{
			myButton = GetComponent<UIButton>();
		}
		myButton.tweenTarget = null;
		// Clearing both lists before adding means a second call to InitButtonHelper does not
		// register the handlers twice.
		myButton.onPressed.Clear();
		myButton.onRelease.Clear();
		myButton.onPressed.Add(new EventDelegate(EmulatePress));
		myButton.onRelease.Add(new EventDelegate(EmulateRelease));
	}

	private void EmulatePress()
	{
		if (!isPressed)
		{
			isPressed = true;
			if (OnPress != null)
			{
				OnPress.Play(true);
			}
		}
	}

	private void EmulateRelease()
	{
		if (isPressed)
		{
			isPressed = false;
			if (OnReleased != null)
			{
				OnReleased.Play(true);
			}
			else
			{
				OnPress.Play(false);
			}
		}
	}
}
