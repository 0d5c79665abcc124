using System;
using UnityEngine;

/// <summary>
/// A gameplay hint button: runs its action on click while it can be pressed and is not disabled.
/// </summary>
public class HintButtonAnimation : MonoBehaviour
{
	public bool isCanPressButton;
	bool isDisabled;

	public void InitButton(Action onClick)
	{
		GetComponent<UIButton>().onClick.Add(new EventDelegate(() =>
		{
			if (isCanPressButton && !isDisabled && UI_Controller.Instance.isCanPressButton)
			{
				onClick();
			}
		}));
	}

	public void SetDisable(bool isDisabled)
	{
		this.isDisabled = isDisabled;
		GetComponent<UIButton>().isEnabled = !isDisabled;
	}
}
