/*
 * While the object is enabled, each screen-anchored event sets the wrap content's item size to the
 * controller's ScreenWidth and then enables the component.
 */
using UnityEngine;

[RequireComponent(typeof(UIWrapContent))]
public class Help_WrapContent : MonoBehaviour
{
	private UIWrapContent _myWrapContent;

	private void OnEnable()
	{
		UI_Event.OnScreenAnchoredE += ResizeWrap;
	}

	private void OnDisable()
	{
		UI_Event.OnScreenAnchoredE -= ResizeWrap;
	}

	private void ResizeWrap()
	{
		if (!_myWrapContent)
		{
			_myWrapContent = GetComponent<UIWrapContent>();
		}
		_myWrapContent.itemSize = UI_Controller.Instance.ScreenWidth;
		_myWrapContent.enabled = true;
	}
}
