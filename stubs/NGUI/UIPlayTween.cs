// Stand-in for NGUI's UIPlayTween: plays a group of UITweeners on a target and reports when they are all done.
using System.Collections.Generic;
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>The object whose tweens play; its own object when left empty.</summary>
	public GameObject tweenTarget;
	public int tweenGroup = 0;
	public bool includeChildren = false;
	/// <summary>Restarts each tween from its beginning instead of going on from where it stands.</summary>
	public bool resetOnPlay = false;
	/// <summary>What to do when the target is inactive at Play.</summary>
	public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
	/// <summary>Whether to deactivate the target once the tweens played in that direction are done.</summary>
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;
	/// <summary>Runs on a later frame than Play, once the longest tween played has ended.</summary>
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	// The play in progress: what it started, when, and how long its longest tween lasts.
	[System.NonSerialized] List<UITweener> mPlaying = new List<UITweener>();
	[System.NonSerialized] float mPlayTime;
	[System.NonSerialized] float mWait;
	[System.NonSerialized] bool mForward;
	[System.NonSerialized] bool mWaiting;

	void Awake()
	{
		if (tweenTarget == null) tweenTarget = gameObject;
	}

	GameObject target
	{
		get { return tweenTarget != null ? tweenTarget : gameObject; }
	}

	List<UITweener> GroupTweens(bool anyGroup)
	{
		GameObject go = target;
		UITweener[] all = includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
		List<UITweener> list = new List<UITweener>();
		for (int i = 0; i < all.Length; i++)
		{
			if (anyGroup || all[i].tweenGroup == tweenGroup) list.Add(all[i]);
		}
		return list;
	}

	/// <summary>
	/// Plays every tween of the target (and of its children when includeChildren) in tweenGroup,
	/// forward or backward. onFinished runs on a later frame, when the longest has ended (the next
	/// frame when nothing plays). A new Play replaces the wait of the one before.
	/// </summary>
	public void Play(bool forward = true)
	{
		GameObject go = target;
		if (!go.activeInHierarchy && ifDisabledOnPlay == EnableCondition.EnableThenPlay) go.SetActive(true);

		mPlaying.Clear();
		mWait = 0f;
		if (go.activeInHierarchy)
		{
			List<UITweener> tweens = GroupTweens(false);
			for (int i = 0; i < tweens.Count; i++)
			{
				UITweener tw = tweens[i];
				tw.Play(forward);
				if (resetOnPlay) tw.ResetToBeginning();
				float left = tw.timeToEnd;
				if (left < 0f) continue;     // a PingPong tween never ends
				mPlaying.Add(tw);
				if (left > mWait) mWait = left;
			}
		}
		mForward = forward;
		mPlayTime = Time.time;
		mWaiting = true;
		PlayTweenWatcher.Watch(this);
	}

	/// <summary>Stops every tween of the target (and children when includeChildren), whatever its group.</summary>
	public void DisableAllTween()
	{
		List<UITweener> tweens = GroupTweens(true);
		for (int i = 0; i < tweens.Count; i++) tweens[i].enabled = false;
	}

	/// <summary>Called each frame by the watcher; true once onFinished has run (or nothing is awaited).</summary>
	internal bool CheckFinished()
	{
		if (!mWaiting) return true;
		if (Time.time <= mPlayTime) return false;                 // never on the frame of Play
		if (Time.time - mPlayTime < mWait - 0.0001f) return false;
		for (int i = 0; i < mPlaying.Count; i++)
		{
			UITweener tw = mPlaying[i];
			if (tw && tw.enabled && tw.gameObject.activeInHierarchy) return false;   // still on its way
		}
		mWaiting = false;
		mPlaying.Clear();

		if ((mForward && disableWhenFinished == DisableCondition.DisableAfterForward) ||
			(!mForward && disableWhenFinished == DisableCondition.DisableAfterReverse))
		{
			target.SetActive(false);
		}
		EventDelegate.Execute(onFinished);
		return !mWaiting;
	}
}

/// <summary>
/// An object that checks the waiting UIPlayTweens after each frame's updates, so they report even
/// when their own object has been turned off meanwhile.
/// </summary>
class PlayTweenWatcher : MonoBehaviour
{
	static PlayTweenWatcher sInstance;
	readonly List<UIPlayTween> mWaiting = new List<UIPlayTween>();

	public static void Watch(UIPlayTween playTween)
	{
		if (!sInstance)
		{
			GameObject go = new GameObject("NGUI PlayTween Watcher");
			Object.DontDestroyOnLoad(go);
			sInstance = go.AddComponent<PlayTweenWatcher>();
		}
		if (!sInstance.mWaiting.Contains(playTween)) sInstance.mWaiting.Add(playTween);
	}

	void LateUpdate()
	{
		UIPlayTween[] waiting = mWaiting.ToArray();
		for (int i = 0; i < waiting.Length; i++)
		{
			UIPlayTween pt = waiting[i];
			// A destroyed UIPlayTween reports nothing; one played again from its callback stays.
			if (!pt || pt.CheckFinished()) mWaiting.Remove(pt);
		}
	}
}
