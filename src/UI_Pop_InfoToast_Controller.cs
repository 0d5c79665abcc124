/*
 * A view with no animation: showing or hiding just runs the callback at once, if one is given.
 */
using UnityEngine;

public class UI_Pop_InfoToast_Controller : BaseUIView {

	public override void ShowAction (System.Action callback)
	{
		if (callback != null) {
			callback ();
		}
	}

	public override void HideAction (System.Action callback)
	{
		if (callback != null) {
			callback ();
		}
	}
}
