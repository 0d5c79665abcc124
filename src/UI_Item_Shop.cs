using System;
using UnityEngine;

public class UI_Item_Shop : MonoBehaviour
{


    private int index;

    private Action<int> my_callback;

    private UIButton thisButton;

	public string IAPId; // -- this one will assign manual from any component which the parent of this object.

	// Use this for initialization
	void Start ()
	{
	    // The click handler is added in Start, so SetItem may be called first without adding a
	    // second delegate.
	    thisButton = GetComponent<UIButton>();
        thisButton.onClick.Add(new EventDelegate(OnItemClick));
	}

	public void SetItem(int _index, string _IAPId,  Action<int> _callback)
	{
	    index = _index;
	    my_callback = _callback;
		IAPId = _IAPId;
	}

	void OnItemClick()
    {
        if (!UI_Controller.Instance.isCanPressButton)
        {
            return;
        }

        if (my_callback != null) my_callback(index);
    }
    
}
