// Stand-in for NGUI's UIButtonColor and UIButton: a clickable object that runs its onClick delegates.
using System.Collections.Generic;
using UnityEngine;

/// <summary>NGUI tints tweenTarget on hover and press; here it only names that object (null: no tint).</summary>
public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;

	protected virtual void Awake()
	{
		if (tweenTarget == null) tweenTarget = gameObject;
	}
}

public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public List<EventDelegate> onPressed = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();

	/// <summary>The button being clicked while its onClick runs.</summary>
	public static UIButton current;

	[SerializeField] bool mIsEnabled = true;

	/// <summary>A disabled button ignores clicks and presses.</summary>
	public bool isEnabled
	{
		get { return mIsEnabled && enabled; }
		set { mIsEnabled = value; }
	}

	bool CanReact()
	{
		return isEnabled && gameObject.activeInHierarchy;
	}

	/// <summary>The "OnClick" message (sent by the player for a tap on this object).</summary>
	protected virtual void OnClick()
	{
		if (!CanReact()) return;
		UIButton previous = current;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = previous; }
	}

	/// <summary>The "OnPress" message: true when the finger goes down, false when it lifts.</summary>
	protected virtual void OnPress(bool isPressed)
	{
		if (!CanReact()) return;
		EventDelegate.Execute(isPressed ? onPressed : onRelease);
	}
}
