// Stand-in for NGUI's UIScrollView: content moved by drags and pans along its allowed axes.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
	}

	public delegate void OnDragNotification();

	public Movement movement = Movement.Horizontal;

	/// <summary>Called on the first movement of a press, and when a dragging press is released.</summary>
	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;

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

	/// <summary>Moves the content by delta, keeping only the axes that movement allows.</summary>
	public void MoveRelative(Vector3 delta)
	{
		if (movement == Movement.Horizontal) delta.y = 0f;
		else if (movement == Movement.Vertical) delta.x = 0f;
		delta.z = 0f;
		transform.localPosition = transform.localPosition + delta;
	}

	/// <summary>A finger down (true) or up (false) over the scroll view.</summary>
	public void Press(bool pressed)
	{
		if (pressed)
		{
			if (!CanReact()) return;
			mPressed = true;
			mDragStarted = false;
			return;
		}
		bool wasDragging = isDragging;
		mPressed = false;
		mDragStarted = false;
		if (wasDragging && onDragFinished != null) onDragFinished();
	}

	/// <summary>A held finger moved by delta: the first move announces onDragStarted.</summary>
	public void Drag(Vector2 delta)
	{
		if (!mPressed || !CanReact()) return;
		if (!mDragStarted)
		{
			mDragStarted = true;
			if (onDragStarted != null) onDragStarted();
		}
		MoveRelative(delta);
	}

	/// <summary>A pan (as from a game pad or a scripted swipe) moves the content at once, with no press.</summary>
	public void OnPan(Vector2 delta)
	{
		if (!CanReact()) return;
		MoveRelative(delta);
	}

	// The touch messages, for a press or drag aimed at the scroll view's own object.
	void OnPress(bool pressed) { Press(pressed); }
	void OnDrag(Vector2 delta) { Drag(delta); }
}
