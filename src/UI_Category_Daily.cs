/*
 * Shows and hides the daily-category screen with NGUI tweens, keeping the back button disabled
 * while the enter tween plays.
 */
using System;
using UnityEngine;

public class UI_Category_Daily : MonoBehaviour
{
	public bool isViewShowed;
	public UIPlayTween _Tween_Enter_DailyCategoryScreen;
	public UIPlayTween _Tween_Exit_DailyCategoryScreen;

	public void ShowView(Action callback = null) {
			if (!isViewShowed) {
					UI_Controller.Instance.SettBackButtonState (false);
					// Clearing first keeps only this call's callback, so handlers from earlier
					// ShowView calls don't fire again.
					_Tween_Enter_DailyCategoryScreen.onFinished.Clear ();
					_Tween_Enter_DailyCategoryScreen.onFinished.Add (
							new EventDelegate (() => OnShowComplete (callback)));
					_Tween_Enter_DailyCategoryScreen.Play (true);
			} else {
					// When the screen is already showing, only the back button is re-enabled and
					// callback is not run.
					UI_Controller.Instance.SettBackButtonState (true);
			}
	}

	void OnShowComplete(Action callback) {
			isViewShowed = true;
			UI_Controller.Instance.SettBackButtonState (true);
			if (callback != null) {
					callback ();
			}
			GameEvents.OnMainMenuShowed(MainMenuState.DAILY_CATEGORY);
	}

	public void HideView() {
			// The flag clears as the exit tween starts, so a ShowView right after it replays the
			// enter tween.
			isViewShowed = false;
			_Tween_Exit_DailyCategoryScreen.Play (true);
	}
}
