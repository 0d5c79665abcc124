// Stand-in for NGUI's UIButton: a clickable object that runs its onClick delegates.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	/// <summary>NGUI tints tweenTarget on hover and press; here it only names that object (null: no tint).</summary>
	public GameObject tweenTarget;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public List<EventDelegate> onPressed = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();

	[SerializeField] bool mIsEnabled = true;

	/// <summary>A disabled button ignores clicks and presses.</summary>
	public bool isEnabled
	{
		get { return mIsEnabled && enabled; }
		set { mIsEnabled = value; }
	}

	void Awake()
	{
		if (tweenTarget == null) tweenTarget = gameObject;
	}

	bool CanReact()
	{
		return isEnabled && gameObject.activeInHierarchy;
	}

	/// <summary>The "OnClick" message (sent by the player for a tap on this object).</summary>
	void OnClick()
	{
		if (!CanReact()) return;
		EventDelegate.Execute(onClick);
	}

	/// <summary>The "OnPress" message: true when the finger goes down, false when it lifts.</summary>
	void OnPress(bool isPressed)
	{
		if (!CanReact()) return;
		EventDelegate.Execute(isPressed ? onPressed : onRelease);
	}
}
