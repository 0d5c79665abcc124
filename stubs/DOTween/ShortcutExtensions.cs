// Stand-in for DOTween's ShortcutExtensions (DOLocalMoveX, DOMove) and TweenSettingsExtensions (SetEase, SetDelay, OnComplete).
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			TransformTweener tween = new TransformTweener();
			tween.transform = target;
			tween.local = true;
			tween.onlyX = true;
			tween.endValue = new Vector3(endValue, 0f, 0f);
			tween.duration = duration;
			tween.snapping = snapping;
			DOTweenRunner.Add(tween);
			return tween;
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			TransformTweener tween = new TransformTweener();
			tween.transform = target;
			tween.local = false;
			tween.endValue = endValue;
			tween.duration = duration;
			tween.snapping = snapping;
			DOTweenRunner.Add(tween);
			return tween;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			t.hasEase = true;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}
}
