// Stand-in for DOTween's Tween / Tweener / TweenCallback: a value moved over time by the hidden DOTween runner.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	/// <summary>
	/// A tween waits its delay, reads its start value, then each frame sets the eased value between
	/// start and end; at the end it sets the end value exactly and calls its OnComplete.
	/// </summary>
	public abstract class Tween
	{
		internal float duration;
		internal float delay;
		internal bool hasEase;
		internal Ease ease;
		internal TweenCallback onComplete;
		internal float elapsed;
		internal bool started;
		internal bool finished;

		/// <summary>The object the tween works on; the tween stops silently once it is destroyed.</summary>
		internal abstract UnityEngine.Object Target { get; }
		internal abstract void Begin();
		internal abstract void Apply(float t);

		/// <summary>Advances by dt seconds; answers true when the tween is over.</summary>
		internal bool Step(float dt)
		{
			if (finished)
				return true;
			if (!Target)
			{
				finished = true;
				return true;
			}
			elapsed += dt;
			if (elapsed < delay)
				return false;
			if (!started)
			{
				started = true;
				Begin();
			}
			float run = elapsed - delay;
			float t = duration <= 0f ? 1f : Mathf.Clamp01(run / duration);
			Apply(Evaluate(t));
			if (t < 1f)
				return false;
			finished = true;
			if (onComplete != null)
			{
				try
				{
					onComplete();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
			return true;
		}

		float Evaluate(float t)
		{
			if (t >= 1f)
				return 1f;
			if (!hasEase)
				return t * (2f - t); // the library's default, an out-quad curve
			switch (ease)
			{
				case Ease.InOutCirc:
					if (t < 0.5f)
						return (1f - (float)Math.Sqrt(1f - 4f * t * t)) / 2f;
					return ((float)Math.Sqrt(1f - (2f * t - 2f) * (2f * t - 2f)) + 1f) / 2f;
				case Ease.OutSine:
					return (float)Math.Sin(t * Math.PI / 2.0);
				case Ease.OutBack:
					float s = 1.70158f;
					float u = t - 1f;
					return 1f + u * u * ((s + 1f) * u + s);
			}
			return t;
		}
	}

	public abstract class Tweener : Tween
	{
	}

	/// <summary>Moves one axis or the whole position of a Transform.</summary>
	internal class TransformTweener : Tweener
	{
		internal Transform transform;
		internal bool local;
		internal bool onlyX;
		internal Vector3 endValue;
		internal bool snapping;
		Vector3 startValue;

		internal override UnityEngine.Object Target { get { return transform; } }

		internal override void Begin()
		{
			startValue = local ? transform.localPosition : transform.position;
		}

		internal override void Apply(float t)
		{
			Vector3 value = startValue;
			value.x = startValue.x + (endValue.x - startValue.x) * t;
			if (!onlyX)
			{
				value.y = startValue.y + (endValue.y - startValue.y) * t;
				value.z = startValue.z + (endValue.z - startValue.z) * t;
			}
			if (snapping)
			{
				value.x = Mathf.Round(value.x);
				if (!onlyX)
				{
					value.y = Mathf.Round(value.y);
					value.z = Mathf.Round(value.z);
				}
			}
			if (local)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}
}
