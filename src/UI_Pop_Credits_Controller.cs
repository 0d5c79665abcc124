/*
 * Runs the credits panel. ShowAction plays the enter tween, and when that tween ends it starts
 * AutoScrollText, which loops: reset the scroll view, fade the text in, tween its position over
 * scrollDuration, then fade it out. Dragging the scroll view calls StopAutoScrollText, so manual
 * scrolling ends the loop until the next show. HideAction also stops scrolling, plays the exit
 * tween and deactivates creditScreen when that tween ends. Back-button input is off while each
 * tween runs.
 */
using UnityEngine;
using System.Collections;

public class UI_Pop_Credits_Controller : BaseUIView {

	public GameObject creditScreen;
	public UIPlayTween enterAnimation, exitAnim;
	public TweenAlpha tweenAlpha;
	public TweenPosition tweenPosition;
	public UIButton btnReturn;
	public UIScrollView textScroll;

	public float scrollDuration = 20f;

	public bool IsShowing;

	bool canScroll;
	/// <summary>
	/// Counts finished passes; pass 0 skips the 1 s wait before the position tween.
	/// </summary>
	int scrollCount;

	void OnEnable(){
		textScroll.onDragStarted += StopAutoScrollText;
	}

	void OnDisable(){
		textScroll.onDragStarted -= StopAutoScrollText;
		UI_Event.OnScreenAnchoredE -= UI_Event_OnScreenAnchoredE;
	}

	void UI_Event_OnScreenAnchoredE ()
	{
		creditScreen.SetActive (false);
	}

	void Start(){
		btnReturn.onClick.Add (new EventDelegate(()=>{
			UI_Event.OnButtonBack();
		}));
		tweenPosition.delay = 0.5f;
	}

	public override void ShowAction (System.Action callback)
	{
		IsShowing = true;
		// Set before the coroutine starts, or its while loop would exit at once.
		canScroll = true;

		UI_Controller.Instance.SettBackButtonState (false);
		enterAnimation.onFinished.Clear ();
		enterAnimation.onFinished.Add (new EventDelegate(()=>{
			UI_Controller.Instance.SettBackButtonState (true);
			// Started by name so that StopAutoScrollText's StopCoroutine("AutoScrollText") can
			// stop it.
			StartCoroutine("AutoScrollText");

			if(callback != null){
				callback();
			}
		}));

		enterAnimation.Play (true);

		textScroll.ResetPosition ();
	}

	public override void HideAction (System.Action callback)
	{
		UI_Controller.Instance.SettBackButtonState (false);
		scrollCount = 0;
		StopAutoScrollText ();
		exitAnim.onFinished.Clear ();
		exitAnim.onFinished.Add (new EventDelegate(()=>{
			tweenPosition.ResetToBeginning ();
			IsShowing = false;
			UI_Controller.Instance.SettBackButtonState (true);
			StopCoroutine(AutoScrollText());
			creditScreen.SetActive(false);
			if(callback != null){
				callback();
			}
		}));

		exitAnim.Play (true);
	}

	public override void CustomAction(System.Action callback){
		if (callback != null) {
			callback ();
		}
	}

	void StopAutoScrollText(){
		canScroll = false;
		scrollCount = 0;
		// Restores the fade-in start value of 1, which the loop lowers to 0 for its fade-out.
		tweenAlpha.from = 1;

		tweenPosition.enabled = false;
		tweenPosition.onFinished.Clear ();
		StopCoroutine("AutoScrollText");
	}

	IEnumerator AutoScrollText(){

		while(canScroll){
			tweenPosition.duration = scrollDuration;
			textScroll.ResetPosition ();
			tweenPosition.from = new Vector3 (0,0,0);
			tweenPosition.ResetToBeginning();

			tweenAlpha.Play (true);

			if (scrollCount > 0) {
				yield return new WaitForSeconds(1f);
			}
			tweenPosition.Play(true);

			// Each pass holds for scrollDuration + 4 s: with the default 20, that is 24 s, then 1
			// s of fade-out.
			yield return new WaitForSeconds (scrollDuration+ 4);

			if (!canScroll) {
				yield break;
			}
			tweenAlpha.from = 0f;
			tweenAlpha.Play (false);

			yield return new WaitForSeconds (1f);
			scrollCount++;
		}
	}
}
