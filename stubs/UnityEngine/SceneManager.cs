// Stand-in for UnityEngine.SceneManagement: scenes registered by the player (build index, name, builder);
// a load destroys the loaded scene's objects (DontDestroyOnLoad ones stay) and runs the builder.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	public struct Scene
	{
		internal string sceneName;
		internal int index;
		internal bool loaded;

		public string name { get { return sceneName; } }
		public int buildIndex { get { return sceneName == null ? -1 : index; } }
		public bool isLoaded { get { return loaded; } }
		public string path { get { return sceneName == null ? "" : "Assets/Scenes/" + sceneName + ".unity"; } }
		public bool IsValid() { return sceneName != null; }
		public GameObject[] GetRootGameObjects() { return EngineLoop.Roots().ToArray(); }

		public static bool operator ==(Scene a, Scene b) { return a.sceneName == b.sceneName && a.index == b.index; }
		public static bool operator !=(Scene a, Scene b) { return !(a == b); }
		public override bool Equals(object o) { return o is Scene && this == (Scene)o; }
		public override int GetHashCode() { return index; }
	}

	public static class SceneManager
	{
		class Entry
		{
			public int index;
			public string name;
			public Action build;
		}

		class Pending
		{
			public Entry entry;
			public LoadSceneMode mode;
			public AsyncOperation op;
			public int notBeforeFrame;
		}

		static readonly List<Entry> scenes = new List<Entry>();
		static readonly List<Pending> pending = new List<Pending>();
		static Scene active;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static event Action<Scene> sceneUnloaded;

		// The player's hook: what building scene buildIndex/name does.
		public static void Register(int buildIndex, string name, Action build)
		{
			scenes.RemoveAll(e => e.index == buildIndex || e.name == name);
			Entry n = new Entry();
			n.index = buildIndex;
			n.name = name;
			n.build = build;
			scenes.Add(n);
		}

		public static int sceneCountInBuildSettings { get { return scenes.Count; } }
		public static int sceneCount { get { return active.IsValid() ? 1 : 0; } }
		public static Scene GetActiveScene() { return active; }

		static Entry Find(int index)
		{
			foreach (Entry e in scenes) if (e.index == index) return e;
			Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
			return null;
		}

		static Entry Find(string name)
		{
			foreach (Entry e in scenes) if (e.name == name || (name != null && name.EndsWith("/" + e.name))) return e;
			Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			return null;
		}

		// Inside a frame the load happens at the end of it (as Unity's next frame); outside a frame at once.
		public static void LoadScene(int sceneBuildIndex) { LoadScene(Find(sceneBuildIndex), LoadSceneMode.Single); }
		public static void LoadScene(string sceneName) { LoadScene(Find(sceneName), LoadSceneMode.Single); }
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(Find(sceneBuildIndex), mode); }
		public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadScene(Find(sceneName), mode); }

		static void LoadScene(Entry e, LoadSceneMode mode)
		{
			if (e == null) return;
			if (!EngineLoop.inFrame) { Load(e, mode); return; }
			Pending p = new Pending();
			p.entry = e;
			p.mode = mode;
			p.notBeforeFrame = Time.frameCount;
			pending.Add(p);
		}

		// Done at the end of a later frame; isDone then.
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadAsync(Find(sceneBuildIndex), LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadAsync(Find(sceneName), LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return LoadAsync(Find(sceneBuildIndex), mode); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return LoadAsync(Find(sceneName), mode); }

		static AsyncOperation LoadAsync(Entry e, LoadSceneMode mode)
		{
			if (e == null) return null;
			Pending p = new Pending();
			p.entry = e;
			p.mode = mode;
			p.op = new AsyncOperation();
			p.notBeforeFrame = Time.frameCount + 1;
			pending.Add(p);
			return p.op;
		}

		internal static void RunPending()
		{
			foreach (Pending p in pending.ToArray())
			{
				if (Time.frameCount < p.notBeforeFrame) continue;
				if (p.op != null && !p.op.allowSceneActivation) { p.op.progressValue = 0.9f; continue; }
				pending.Remove(p);
				Load(p.entry, p.mode);
				if (p.op != null) p.op.Complete();
			}
		}

		static void Load(Entry e, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
			{
				Scene old = active;
				foreach (GameObject root in EngineLoop.Roots())
					if (!root.dontDestroyOnLoad) EngineLoop.DestroyNow(root);
				if (old.IsValid() && sceneUnloaded != null) sceneUnloaded(old);
			}
			Scene s = new Scene();
			s.sceneName = e.name;
			s.index = e.index;
			s.loaded = true;
			if (mode == LoadSceneMode.Single) active = s;
			Time.levelLoadTime = Time.timeD;
			Console.Out.WriteLine("[SceneManager] Loaded scene " + e.index + " " + e.name);
			try
			{
				if (e.build != null) e.build();
			}
			catch (Exception ex)
			{
				EngineLoop.HandleException(ex);
			}
			if (sceneLoaded != null) sceneLoaded(s, mode);
		}

		internal static void Reset()
		{
			scenes.Clear();
			pending.Clear();
			active = new Scene();
		}
	}
}
