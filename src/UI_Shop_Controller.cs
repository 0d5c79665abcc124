/*
 * Shows and hides the shop panel with enter and exit tweens. Back-button input stays off until
 * each tween ends; then IsShowing is updated and the callback runs. While the component is
 * enabled, the screen-anchored event deactivates the panel object.
 */
using UnityEngine;

public class UI_Shop_Controller : BaseUIView {

	public GameObject ShopScreen;
	public UIPlayTween enterAnimation, exitAnimation;

	public bool IsShowing;

	void OnEnable(){
		UI_Event.OnScreenAnchoredE += UI_Event_OnScreenAnchoredE;
	}

	void OnDisable(){
		UI_Event.OnScreenAnchoredE -= UI_Event_OnScreenAnchoredE;
	}

	void UI_Event_OnScreenAnchoredE ()
	{
		ShopScreen.SetActive (false);
	}

	/// <summary>
	/// IsShowing turns true only when the enter tween ends, not at call time.
	/// </summary>
	public override void ShowAction (System.Action callback)
	{
		UI_Controller.Instance.SettBackButtonState (false);
		enterAnimation.Play (true);
		enterAnimation.onFinished.Clear ();
		enterAnimation.onFinished.Add (new EventDelegate (() => {
			IsShowing = true;
			UI_Controller.Instance.SettBackButtonState (true);
			PlayCallback (callback);
		}));
	}

	public override void HideAction (System.Action callback)
	{
		UI_Controller.Instance.SettBackButtonState (false);
		exitAnimation.Play (true);
		exitAnimation.onFinished.Clear ();
		exitAnimation.onFinished.Add (new EventDelegate (() => {
			IsShowing = false;
			UI_Controller.Instance.SettBackButtonState (true);
			PlayCallback (callback);
		}));
	}

	void PlayCallback(System.Action callback){
		if (callback != null) {
			callback ();
		}
	}
}
