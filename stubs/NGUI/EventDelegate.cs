// Stand-in for NGUI's EventDelegate: a callback kept in a list (onClick, onFinished, ...) and run by Execute.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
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
			if (del != null && del.mCallback != null && list.Contains(del)) del.mCallback();
		}
	}
}
