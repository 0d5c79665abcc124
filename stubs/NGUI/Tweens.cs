// Stand-in for NGUI's TweenAlpha, TweenPosition, TweenScale and TweenTransform: the values a UITweener moves.
using UnityEngine;

/// <summary>Fades the UIWidget or UIPanel of its object (or the first one below it).</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	[System.NonSerialized] UIRect mRect;

	UIRect rect
	{
		get
		{
			if (mRect == null)
			{
				mRect = GetComponent<UIRect>();
				if (mRect == null) mRect = GetComponentInChildren<UIRect>(true);
			}
			return mRect;
		}
	}

	public float value
	{
		get { return rect != null ? rect.alpha : 1f; }
		set { if (rect != null) rect.alpha = value; }
	}

	protected override void OnUpdate(float factor)
	{
		value = Mathf.Lerp(from, to, factor);
	}

	public override void SetStartToCurrentValue() { from = value; }
	public override void SetEndToCurrentValue() { to = value; }
}

/// <summary>Moves its object's localPosition.</summary>
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Vector3 value
	{
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}

	protected override void OnUpdate(float factor)
	{
		value = Vector3.Lerp(from, to, factor);
	}

	public override void SetStartToCurrentValue() { from = value; }
	public override void SetEndToCurrentValue() { to = value; }
}

/// <summary>Scales its object (localScale).</summary>
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public Vector3 value
	{
		get { return transform.localScale; }
		set { transform.localScale = value; }
	}

	protected override void OnUpdate(float factor)
	{
		value = Vector3.Lerp(from, to, factor);
	}

	public override void SetStartToCurrentValue() { from = value; }
	public override void SetEndToCurrentValue() { to = value; }
}

/// <summary>
/// Moves its object (world position) from the transform "from" to the transform "to". With no
/// "from" it starts where the object stood when it was first sampled or at SetStartToCurrentValue.
/// </summary>
public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;

	[System.NonSerialized] Vector3 mStartPosition;
	[System.NonSerialized] bool mHasStart;

	protected override void OnUpdate(float factor)
	{
		if (to == null) return;
		if (from == null && !mHasStart)
		{
			mStartPosition = transform.position;
			mHasStart = true;
		}
		Vector3 start = from != null ? from.position : mStartPosition;
		transform.position = Vector3.Lerp(start, to.position, factor);
	}

	public override void SetStartToCurrentValue()
	{
		from = null;
		mStartPosition = transform.position;
		mHasStart = true;
	}
}
