// Stand-in for NGUI's UITweener: moves a value from its start to its end over duration, after delay, each frame.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		PingPong,
	}

	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;
	/// <summary>UIPlayTween plays only the tweens of its own group.</summary>
	public int tweenGroup = 0;
	/// <summary>Runs when a Once tween reaches its end (the end it was playing toward).</summary>
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	[System.NonSerialized] float mFactor;          // 0 = start value, 1 = end value
	[System.NonSerialized] int mDirection = 1;     // +1 plays toward the end, -1 toward the start
	[System.NonSerialized] bool mStarted;          // the delay is being counted since the last Play, enable or reset
	[System.NonSerialized] float mDelayLeft;

	/// <summary>Seconds until a Once tween that is playing would reach its end; -1 for PingPong.</summary>
	public float timeToEnd
	{
		get
		{
			if (style != Style.Once) return -1f;
			float wait = mStarted ? Mathf.Max(mDelayLeft, 0f) : delay;
			float left = mDirection > 0 ? 1f - mFactor : mFactor;
			return wait + Mathf.Max(duration, 0f) * left;
		}
	}

	public void Play()
	{
		Play(true);
	}

	public void PlayForward()
	{
		Play(true);
	}

	/// <summary>Plays from where the tween stands toward its end (forward) or its start; it turns itself on.</summary>
	public virtual void Play(bool forward)
	{
		mDirection = forward ? 1 : -1;
		enabled = true;
		Advance(0f);
	}

	/// <summary>Goes back to the value it starts from in the current direction, and counts the delay again.</summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection < 0 ? 1f : 0f;
		OnUpdate(mFactor);
	}

	void OnDisable()
	{
		mStarted = false;
	}

	void Update()
	{
		Advance(Time.deltaTime);
	}

	void Advance(float dt)
	{
		if (!mStarted)
		{
			mStarted = true;
			mDelayLeft = delay;
		}
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= dt;
			if (mDelayLeft > 0f) return;
			dt = -mDelayLeft;
			mDelayLeft = 0f;
		}

		if (duration <= 0f)
		{
			if (dt > 0f) mFactor = mDirection > 0 ? 2f : -1f;
		}
		else
		{
			mFactor += mDirection * dt / duration;
		}

		if (style == Style.Once)
		{
			bool atEnd = mDirection > 0 ? mFactor >= 1f : mFactor <= 0f;
			mFactor = Mathf.Clamp01(mFactor);
			OnUpdate(mFactor);
			if (atEnd && dt > 0f)
			{
				enabled = false;
				EventDelegate.Execute(onFinished);
			}
			return;
		}

		// PingPong: bounce off either end and turn round.
		if (mFactor > 1f)
		{
			mFactor = Mathf.Max(0f, 2f - mFactor);
			mDirection = -mDirection;
		}
		else if (mFactor < 0f)
		{
			mFactor = Mathf.Min(1f, -mFactor);
			mDirection = -mDirection;
		}
		OnUpdate(mFactor);
	}

	/// <summary>Applies the value at this factor.</summary>
	protected abstract void OnUpdate(float factor);
}
