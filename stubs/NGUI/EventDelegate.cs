// Stand-in for NGUI's EventDelegate: a callback kept in a list (onClick, onFinished, ...) and run by Execute.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	/// <summary>Removed from its list after it runs once (set by Add(list, callback, true)).</summary>
	public bool oneShot;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public bool isValid { get { return mCallback != null; } }

	public bool Execute()
	{
		if (mCallback == null) return false;
		mCallback();
		return true;
	}

	/// <summary>
	/// Runs every delegate of the list in order. A callback may change the list: the ones it removes
	/// are skipped, the ones it adds wait for the next Execute.
	/// </summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null || list.Count == 0) return;
		EventDelegate[] snapshot = list.ToArray();
		for (int i = 0; i < snapshot.Length; i++)
		{
			EventDelegate del = snapshot[i];
			if (del == null || !list.Contains(del)) continue;
			if (del.oneShot) list.Remove(del);
			del.Execute();
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot = false)
	{
		EventDelegate del = new EventDelegate(callback);
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}

	public static void Set(List<EventDelegate> list, Callback callback)
	{
		list.Clear();
		list.Add(new EventDelegate(callback));
	}
}
