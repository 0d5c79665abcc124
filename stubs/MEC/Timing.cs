// Stand-in for More Effective Coroutines (MovementEffects.Timing): runs IEnumerator<float> coroutines on the frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MovementEffects
{
	/// <summary>
	/// A coroutine yields the float that WaitForSeconds or WaitUntilDone returned.
	/// WaitForSeconds answers the runner's clock time to resume at; WaitUntilDone records a condition
	/// on the coroutine being stepped and answers NaN, which tells the runner to hold it until that
	/// condition holds. The coroutines live on one hidden runner object (DontDestroyOnLoad) that is
	/// created on first use and again if it was destroyed.
	/// </summary>
	public class Timing : MonoBehaviour
	{
		class Routine
		{
			public IEnumerator<float> body;
			public float resumeAt;
			public Func<bool> waitUntil;
		}

		static Timing instance;

		List<Routine> routines = new List<Routine>();
		float localTime;
		Routine stepping;

		static Timing Runner
		{
			get
			{
				if (!instance)
				{
					GameObject go = new GameObject("[MEC Timing]");
					DontDestroyOnLoad(go);
					instance = go.AddComponent<Timing>();
				}
				return instance;
			}
		}

		/// <summary>
		/// Starts the coroutine: its first step runs at once (as a started coroutine does), the rest
		/// on later frames. The coroutine itself is the handle for WaitUntilDone.
		/// </summary>
		public static IEnumerator<float> RunCoroutine(IEnumerator<float> coroutine)
		{
			if (coroutine == null)
				return null;
			Timing runner = Runner;
			Routine routine = new Routine();
			routine.body = coroutine;
			runner.routines.Add(routine);
			runner.Advance(routine);
			return coroutine;
		}

		public static float WaitForSeconds(float waitTime)
		{
			return Runner.localTime + waitTime;
		}

		public static float WaitUntilDone(IEnumerator<float> otherCoroutine)
		{
			Timing runner = Runner;
			return runner.Hold(delegate { return !runner.IsRunning(otherCoroutine); });
		}

		public static float WaitUntilDone(WWW wwwObject)
		{
			return Runner.Hold(delegate { return wwwObject == null || wwwObject.isDone; });
		}

		public static float WaitUntilDone(AsyncOperation operation)
		{
			return Runner.Hold(delegate { return operation == null || operation.isDone; });
		}

		float Hold(Func<bool> condition)
		{
			if (stepping == null)
			{
				Debug.LogWarning("Timing.WaitUntilDone called outside a running coroutine");
				return localTime;
			}
			stepping.waitUntil = condition;
			return float.NaN;
		}

		bool IsRunning(IEnumerator<float> handle)
		{
			if (handle == null)
				return false;
			for (int i = 0; i < routines.Count; i++)
			{
				if (routines[i].body == handle)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Runs one step of the routine; removes it when it ends or throws.
		/// </summary>
		void Advance(Routine routine)
		{
			Routine outer = stepping;
			stepping = routine;
			routine.waitUntil = null;
			bool alive;
			try
			{
				alive = routine.body.MoveNext();
			}
			catch (Exception e)
			{
				stepping = outer;
				EngineLoop.HandleException(e);
				alive = false;
			}
			stepping = outer;

			if (!alive)
			{
				routines.Remove(routine);
				return;
			}
			float value = routine.body.Current;
			if (float.IsNaN(value))
			{
				// waitUntil was set by WaitUntilDone during this step (none: wait one frame)
				routine.resumeAt = localTime;
			}
			else
			{
				routine.waitUntil = null;
				routine.resumeAt = value;
			}
		}

		void Update()
		{
			localTime += Time.deltaTime;
			Routine[] snapshot = routines.ToArray();
			for (int i = 0; i < snapshot.Length; i++)
			{
				Routine routine = snapshot[i];
				if (!routines.Contains(routine))
					continue;
				if (routine.waitUntil != null)
				{
					if (!routine.waitUntil())
						continue;
				}
				else if (routine.resumeAt > localTime)
				{
					continue;
				}
				Advance(routine);
			}
		}
	}
}
