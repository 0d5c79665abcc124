/*
 * Popup base: the public methods wrap each optional callback in a null-checking lambda and forward
 * it to a virtual hook, so overrides may invoke callbacks without checking.
 */
using UnityEngine;

public class BasePopView : MonoBehaviour
{
    public void ShowPop(POP_TYPE popType, System.Action callback = null, System.Action callback2 = null)
	{
		ShowPopAction(popType, ()=>{if (callback != null) callback();}, ()=>{if (callback2 != null) callback2();});
	}

	public void HidePop(System.Action callback = null)
	{
		HidePopAction(()=>{if (callback != null) callback();});
	}

	public void CustomPop(System.Action callback = null)
	{
		CustomPopAction(()=>{if (callback != null) callback();});
	}
 
	/// <summary>
	/// The base hooks do nothing, so callbacks run only if an override invokes them.
	/// </summary>
	public virtual void ShowPopAction(POP_TYPE pop_Type, System.Action callback, System.Action callback2) { }
 	public virtual void HidePopAction(System.Action callback) {}
	public virtual void CustomPopAction(System.Action callback) { }
}
