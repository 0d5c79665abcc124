// Stand-in for UniRx's MainThreadDispatcher: queues actions and runs them on the frame loop's next update.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
	/// <summary>
	/// Post may come from any thread; the queue is drained by a hidden DontDestroyOnLoad object
	/// (created on first use, again if destroyed) in its Update, so a posted action runs on a later
	/// frame, never inside Post.
	/// </summary>
	public class MainThreadDispatcher : MonoBehaviour
	{
		struct Posted
		{
			public Action<object> action;
			public object state;
		}

		static readonly object gate = new object();
		static List<Posted> queue = new List<Posted>();
		static MainThreadDispatcher instance;

		public static void Post(Action<object> action, object state)
		{
			Posted posted = new Posted();
			posted.action = action;
			posted.state = state;
			lock (gate)
			{
				queue.Add(posted);
			}
			EnsureRunner();
		}

		static void EnsureRunner()
		{
			if (!instance)
			{
				GameObject go = new GameObject("[MainThreadDispatcher]");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<MainThreadDispatcher>();
			}
		}

		void OnDestroy()
		{
			// the frame loop was torn down (EngineLoop.Reset): what was queued for it is dropped
			if (instance == this)
			{
				lock (gate)
				{
					queue.Clear();
				}
			}
		}

		void Update()
		{
			Posted[] batch;
			lock (gate)
			{
				batch = queue.ToArray();
				queue.Clear();
			}
			for (int i = 0; i < batch.Length; i++)
			{
				try
				{
					batch[i].action(batch[i].state);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
		}
	}
}
