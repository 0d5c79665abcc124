/*
 * Modal FAQ panel: Show and Hide play the fader and window tweens together, forward or in reverse,
 * and track IsShowing; the close button calls Hide.
 */
using UnityEngine;

public class FAQ_Window : MonoBehaviour {


	public UIPlayTween _fader;
	public UIPlayTween _window;

	public UIButton btnClose;
	public bool IsShowing = false;

	// Use this for initialization
	void Start () {
	
		btnClose.onClick.Add(new EventDelegate(Hide));

	}
	  
	public void Show()
	{
		IsShowing = true;
		_fader.Play(true);
		_window.Play(true);
	}

	public void Hide()
	{
		IsShowing = false;
		_fader.Play(false);
		_window.Play(false); 
	}
}
