// Stand-in for Unity's player loop: keeps every live object, runs a frame (Start, Update, coroutines, Invoke,
// LateUpdate), activation and destruction callbacks; the hook for the player and tests.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public static float FrameStep = 1f / 30f;
		public static bool QuitRequested;

		static bool strictFlag;

		// Exceptions from scripts are rethrown instead of logged (env TTS_STRICT=1 sets it too).
		public static bool Strict
		{
			get { return strictFlag || Environment.GetEnvironmentVariable("TTS_STRICT") == "1"; }
			set { strictFlag = value; }
		}

		internal static bool inFrame;

		static readonly List<GameObject> gameObjects = new List<GameObject>();
		static readonly List<Component> components = new List<Component>();
		static readonly HashSet<Object> dying = new HashSet<Object>();

		// ---- the frame ----

		public static void Step()
		{
			inFrame = true;
			try
			{
				// A frame here has no FixedUpdate, physics, rendering or OnGUI pass, unlike
				// Unity's player loop, which runs all of these each frame.
				Time.Advance();
				Input.BeginFrame();
				RunStarts();
				RunMessage("Update");
				CoroutineRunner.ResumeAll();
				Invoker.Run();
				RunMessage("LateUpdate");
				UnityEngine.SceneManagement.SceneManager.RunPending();
				Compact();
			}
			finally
			{
				inFrame = false;
			}
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameStep - 1e-4);
			for (int i = 0; i < frames; i++) Step();
		}

		public static void Reset()
		{
			// destroyed as Unity would (OnDisable, OnDestroy), so no script stays hooked to a static event
			foreach (GameObject go in Roots()) DestroyNow(go);
			foreach (GameObject go in gameObjects) go.destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			gameObjects.Clear();
			components.Clear();
			dying.Clear();
			CoroutineRunner.Reset();
			Invoker.Reset();
			UnityEngine.SceneManagement.SceneManager.Reset();
			Input.Reset();
			Time.Reset();
			QuitRequested = false;
			inFrame = false;
		}

		public static List<GameObject> Roots()
		{
			List<GameObject> roots = new List<GameObject>();
			foreach (GameObject go in gameObjects)
				if (!go.destroyed && go.transform.parentTransform == null) roots.Add(go);
			return roots;
		}

		public static void SendApplicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (mb.gameObject.activeInHierarchy) Messages.Send(mb, "OnApplicationPause", paused);
		}

		// A script's exception: printed like Unity, or rethrown in strict mode.
		public static void HandleException(Exception e)
		{
			if (Strict) ExceptionDispatchInfo.Capture(e).Throw();
			Debug.LogException(e);
		}

		// ---- registry ----

		internal static void Register(GameObject go) { gameObjects.Add(go); }
		internal static void RegisterComponent(Component c) { components.Add(c); }

		internal static IEnumerable<Component> LiveComponents()
		{
			for (int i = 0; i < components.Count; i++)
				if (!components[i].destroyed) yield return components[i];
		}

		internal static IEnumerable<MonoBehaviour> LiveBehaviours()
		{
			int count = components.Count;
			for (int i = 0; i < count && i < components.Count; i++)
			{
				MonoBehaviour mb = components[i] as MonoBehaviour;
				if (mb != null && !mb.destroyed) yield return mb;
			}
		}

		internal static IEnumerable<GameObject> LiveGameObjects()
		{
			for (int i = 0; i < gameObjects.Count; i++)
				if (!gameObjects[i].destroyed) yield return gameObjects[i];
		}

		static void Compact()
		{
			gameObjects.RemoveAll(g => g.destroyed);
			components.RemoveAll(c => c.destroyed);
		}

		// ---- messages of the frame ----

		static void RunStarts()
		{
			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				if (mb.started || !mb.enableCalled || mb.destroyed) continue;
				mb.started = true;
				Messages.Call(mb, "Start");
			}
		}

		static void RunMessage(string name)
		{
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (mb.started && mb.enableCalled && !mb.destroyed && Messages.Has(mb, name)) Messages.Call(mb, name);
		}

		// ---- activation ----

		// Awake once the object is active in the hierarchy, then OnEnable if enabled.
		internal static void ActivateComponent(Component c)
		{
			if (c.destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (!c.awakened)
			{
				c.awakened = true;
				if (mb != null) Messages.Call(mb, "Awake");
			}
			Behaviour b = c as Behaviour;
			if (b != null && !b.destroyed && b.enabledFlag && !b.enableCalled && b.owner.activeInHierarchy)
			{
				b.enableCalled = true;
				if (mb != null) Messages.Call(mb, "OnEnable");
			}
		}

		static void Deactivate(Behaviour b)
		{
			if (!b.enableCalled) return;
			b.enableCalled = false;
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null) return;
			if (!b.owner.activeInHierarchy) CoroutineRunner.StopOwnedBy(mb);
			Messages.Call(mb, "OnDisable");
		}

		// Brings the callbacks of an object's subtree in line with its activeInHierarchy.
		internal static void RefreshActive(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed) continue;
				if (go.activeInHierarchy) ActivateComponent(c);
				else if (c is Behaviour) Deactivate((Behaviour)c);
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (!child.destroyed) RefreshActive(child.owner);
		}

		internal static void RefreshBehaviour(Behaviour b)
		{
			if (!b.awakened || b.destroyed) return;
			if (b.enabledFlag && b.owner.activeInHierarchy) ActivateComponent(b);
			else Deactivate(b);
		}

		// ---- destruction ----

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsDead(obj) || !dying.Add(obj)) return;
			try
			{
				GameObject go = obj as GameObject;
				Component comp = obj as Component;
				if (go != null) DestroyGameObject(go);
				else if (comp is Transform) Debug.LogError("Destroying the transform component is not allowed.");
				else if (comp != null) DestroyComponent(comp);
				else obj.destroyed = true;
			}
			finally
			{
				dying.Remove(obj);
			}
		}

		static void DestroyGameObject(GameObject go)
		{
			List<GameObject> tree = new List<GameObject>();
			Collect(go, tree);
			foreach (GameObject g in tree)
				foreach (Component c in g.components.ToArray())
					if (c is Behaviour && !c.destroyed) Deactivate((Behaviour)c);
			foreach (GameObject g in tree)
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && c.awakened && !c.destroyed) Messages.Call((MonoBehaviour)c, "OnDestroy");
			Transform t = go.transform;
			if (t.parentTransform != null) t.parentTransform.children.Remove(t);
			t.parentTransform = null;
			foreach (GameObject g in tree)
			{
				foreach (Component c in g.components) Kill(c);
				g.destroyed = true;
			}
		}

		static void Collect(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform child in go.transform.children)
				if (!child.destroyed) Collect(child.owner, into);
		}

		static void DestroyComponent(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null) Deactivate(b);
			if (c is MonoBehaviour && c.awakened && !c.destroyed) Messages.Call((MonoBehaviour)c, "OnDestroy");
			c.owner.components.Remove(c);
			Kill(c);
		}

		static void Kill(Component c)
		{
			c.destroyed = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				CoroutineRunner.StopOwnedBy(mb);
				Invoker.Cancel(mb, null);
			}
		}
	}
}
