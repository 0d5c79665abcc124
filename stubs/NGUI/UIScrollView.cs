// Stand-in for NGUI's UIScrollView: content moved sideways by drags and pans.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();

	/// <summary>Called on the first movement of a press.</summary>
	public OnDragNotification onDragStarted;

	[System.NonSerialized] bool mPressed;
	[System.NonSerialized] bool mDragStarted;
	[System.NonSerialized] Vector3 mStartPosition;

	/// <summary>True while a press is held and has moved the content.</summary>
	public bool isDragging
	{
		get { return mPressed && mDragStarted; }
	}

	void Awake()
	{
		mStartPosition = transform.localPosition;
	}

	bool CanReact()
	{
		return enabled && gameObject.activeInHierarchy;
	}

	/// <summary>Puts the content back where it was when the scroll view was created.</summary>
	public void ResetPosition()
	{
		transform.localPosition = mStartPosition;
	}

	void MoveRelative(Vector2 delta)
	{
		transform.localPosition = transform.localPosition + new Vector3(delta.x, 0f, 0f);
	}

	/// <summary>A finger down (true) or up (false) over the scroll view.</summary>
	public void Press(bool pressed)
	{
		if (pressed && !CanReact()) return;
		mPressed = pressed;
		mDragStarted = false;
	}

	/// <summary>A pan (as from a game pad or a scripted swipe) moves the content at once, with no press.</summary>
	public void OnPan(Vector2 delta)
	{
		if (!CanReact()) return;
		MoveRelative(delta);
	}

	// The touch messages, for a press or drag aimed at the scroll view's own object.
	void OnPress(bool pressed) { Press(pressed); }

	void OnDrag(Vector2 delta)
	{
		if (!mPressed || !CanReact()) return;
		if (!mDragStarted)
		{
			mDragStarted = true;
			if (onDragStarted != null) onDragStarted();
		}
		MoveRelative(delta);
	}
}
