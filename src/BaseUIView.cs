/*
 * Unlike BasePopView, callbacks reach these virtual hooks unwrapped, so overrides must null-check
 * before invoking them.
 */
using UnityEngine;

public class BaseUIView : MonoBehaviour
{

	public void Show(System.Action callback = null)
	{
		ShowAction(callback);
	}	

	public void Hide(System.Action callback = null)
	{
		HideAction(callback);
	}

	public void Custom(System.Action callback = null)
	{
		CustomAction(callback);
	}
 
	/// <summary>
	/// The default hooks are empty; nothing runs without an override.
	/// </summary>
	public virtual void ShowAction(System.Action callback) { }
 	public virtual void HideAction(System.Action callback) {}
	public virtual void CustomAction(System.Action callback) { }
}
