/*
 * Shows and hides a tutorial dialog with one UIPlayTween played forward or backward. Each call
 * replaces the tween's finish handlers, so only the latest callback runs.
 */
using UnityEngine;
using System;

public class TutorialDialogController : MonoBehaviour {

	public GameObject dialogScreen;
	public UILabel textDialog;
	public TweenPosition tweenPosition;
	public UIPlayTween tweenEnter;

	public void ShowDialog(string message, float position, Action callback = null)
	{
		// The back button stays disabled while the dialog is up; only the hide handler enables it
		// again.
		UI_Controller.Instance.SettBackButtonState(false);
		textDialog.text = message;
		// Only the target y is set; the tween's start position stays as configured.
		tweenPosition.to = new Vector3(0, position, 0);
		dialogScreen.SetActive(true);
		
		tweenEnter.onFinished.Clear();
		tweenEnter.onFinished.Add(new EventDelegate(()=>
		{
			if (callback != null) {
				callback();
			}
		}));

		tweenEnter.Play(true);
	}

	public void HideDialog(Action callback = null)
	{
		UI_Controller.Instance.SettBackButtonState(false);
		tweenEnter.onFinished.Clear();
		tweenEnter.onFinished.Add(new EventDelegate(()=>{
			UI_Controller.Instance.SettBackButtonState(true);
			dialogScreen.SetActive(false);
			if (callback != null) {
				callback();
			}

		}));
		tweenEnter.Play(false);
	}

}
