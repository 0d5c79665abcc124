// Stand-in for Unity's coroutine machinery (Coroutine, WaitForSeconds, AsyncOperation) and for MonoBehaviour.Invoke,
// run on EngineLoop's frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		// what the coroutine waits for
		internal object waitFor;
		internal int yieldFrame;
		internal double resumeAt;

		internal Coroutine() { }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A scene load in progress (SceneManager.LoadSceneAsync); isDone once the scene is built.
	public class AsyncOperation
	{
		/// <summary>
		/// Only isDone is kept here; Unity's AsyncOperation also has progress, priority,
		/// allowSceneActivation and a completed event.
		/// </summary>
		public bool isDone { get; internal set; }
	}

	internal static class CoroutineRunner
	{
		static readonly List<Coroutine> running = new List<Coroutine>();

		internal static bool CanStart(MonoBehaviour mb)
		{
			if (Object.IsDead(mb)) return false;
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return false;
			}
			return true;
		}

		internal static Coroutine Start(MonoBehaviour mb, IEnumerator routine, string methodName)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (!CanStart(mb)) return null;
			Coroutine c = new Coroutine();
			c.owner = mb;
			c.routine = routine;
			c.methodName = methodName;
			running.Add(c);
			Advance(c);
			return c;
		}

		internal static void Stop(MonoBehaviour mb, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in running)
				if (!c.done && ReferenceEquals(c.owner, mb) && which(c)) c.done = true;
		}

		static void Advance(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				c.done = true;
				EngineLoop.HandleException(e);
				return;
			}
			if (!more || c.done) { Finished(c); return; }
			Wait(c, c.routine.Current);
		}

		// A coroutine waiting on the one that just ended goes on in the same frame, as Unity does.
		static void Finished(Coroutine c)
		{
			c.done = true;
			for (int i = 0; i < running.Count; i++)
			{
				Coroutine w = running[i];
				if (ReferenceEquals(w.waitFor, c) && Time.frameCount > w.yieldFrame && Alive(w)) Advance(w);
			}
		}

		static void Wait(Coroutine c, object y)
		{
			c.yieldFrame = Time.frameCount;
			c.waitFor = null;
			c.resumeAt = 0;
			if (y is WaitForSeconds) c.resumeAt = Time.timeD + ((WaitForSeconds)y).seconds;
			else if (y is Coroutine || y is AsyncOperation || y is WWW) c.waitFor = y;
			else if (y is IEnumerator) c.waitFor = Start(c.owner, (IEnumerator)y, null);
		}

		static bool Ready(Coroutine c)
		{
			if (Time.frameCount <= c.yieldFrame) return false;
			if (c.resumeAt > 0 && Time.timeD < c.resumeAt - 1e-6) return false;
			object w = c.waitFor;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is WWW) return ((WWW)w).isDone;
			return true;
		}

		static bool Alive(Coroutine c)
		{
			if (c.done) return false;
			if (Object.IsDead(c.owner) || !c.owner.gameObject.activeInHierarchy) { c.done = true; return false; }
			return true;
		}

		// The pass after Update: coroutines whose wait is over go on.
		internal static void ResumeAll()
		{
			int count = running.Count;
			for (int i = 0; i < count; i++)
			{
				Coroutine c = running[i];
				if (Alive(c) && Ready(c)) Advance(c);
			}
			running.RemoveAll(c => c.done);
		}

		internal static void StopOwnedBy(MonoBehaviour mb)
		{
			foreach (Coroutine c in running)
				if (ReferenceEquals(c.owner, mb)) c.done = true;
		}

		internal static void Reset()
		{
			foreach (Coroutine c in running) c.done = true;
			running.Clear();
		}
	}

	// MonoBehaviour.Invoke / InvokeRepeating: calls by name when the game time comes.
	internal static class Invoker
	{
		class Entry
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
			public bool cancelled;
		}

		static readonly List<Entry> entries = new List<Entry>();

		internal static void Add(MonoBehaviour mb, string method, float time, float rate)
		{
			if (Object.IsDead(mb)) return;
			if (Messages.Find(mb.GetType(), method) == null)
			{
				Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + method + " couldn't be called.");
				return;
			}
			Entry e = new Entry();
			e.owner = mb;
			e.method = method;
			e.due = Time.timeD + Math.Max(0f, time);
			e.rate = rate;
			entries.Add(e);
		}

		internal static void Cancel(MonoBehaviour mb, string method)
		{
			foreach (Entry e in entries)
				if (ReferenceEquals(e.owner, mb) && (method == null || e.method == method)) e.cancelled = true;
		}

		internal static void Run()
		{
			int count = entries.Count;
			for (int i = 0; i < count; i++)
			{
				Entry e = entries[i];
				if (e.cancelled) continue;
				if (Object.IsDead(e.owner)) { e.cancelled = true; continue; }
				if (Time.timeD < e.due - 1e-6) continue;
				if (e.rate > 0f) e.due += e.rate;
				else e.cancelled = true;
				Messages.Call(e.owner, e.method);
			}
			entries.RemoveAll(x => x.cancelled);
		}

		internal static void Reset() { entries.Clear(); }
	}
}
