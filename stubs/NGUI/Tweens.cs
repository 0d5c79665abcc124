// Stand-in for NGUI's TweenAlpha, TweenPosition, TweenScale and TweenTransform: the values a UITweener moves.
using UnityEngine;

/// <summary>Fades the UIWidget or UIPanel of its object (or the first one below it).</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	[System.NonSerialized] UIRect mRect;

	protected override void OnUpdate(float factor)
	{
		if (mRect == null)
		{
			mRect = GetComponent<UIRect>();
			if (mRect == null) mRect = GetComponentInChildren<UIRect>(true);
		}
		if (mRect != null) mRect.alpha = Mathf.Lerp(from, to, factor);
	}
}

/// <summary>Moves its object's localPosition.</summary>
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}

	public void SetStartToCurrentValue() { from = transform.localPosition; }
}

/// <summary>Scales its object (localScale).</summary>
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}

/// <summary>
/// Moves its object (world position) to the transform "to", from where it stood when it was first
/// sampled or at SetStartToCurrentValue.
/// </summary>
public class TweenTransform : UITweener
{
	public Transform to;

	[System.NonSerialized] Vector3 mStartPosition;
	[System.NonSerialized] bool mHasStart;

	protected override void OnUpdate(float factor)
	{
		if (to == null) return;
		if (!mHasStart) SetStartToCurrentValue();
		transform.position = Vector3.Lerp(mStartPosition, to.position, factor);
	}

	public void SetStartToCurrentValue()
	{
		mStartPosition = transform.position;
		mHasStart = true;
	}
}
