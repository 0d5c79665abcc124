// Stand-in for UnityEngine.SceneManagement: scenes registered by the player (build index, name, builder);
// a load destroys the loaded scene's objects (DontDestroyOnLoad ones stay) and runs the builder.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal string sceneName;
		internal int index;

		public string name { get { return sceneName; } }
		public int buildIndex { get { return sceneName == null ? -1 : index; } }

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
			public AsyncOperation op;
			public int notBeforeFrame;
		}

		static readonly List<Entry> scenes = new List<Entry>();
		static readonly List<Pending> pending = new List<Pending>();
		static Scene active;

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
		public static void LoadScene(int sceneBuildIndex) { LoadScene(Find(sceneBuildIndex)); }
		public static void LoadScene(string sceneName) { LoadScene(Find(sceneName)); }

		static void LoadScene(Entry e)
		{
			if (e == null) return;
			if (!EngineLoop.inFrame) { Load(e); return; }
			Pending p = new Pending();
			p.entry = e;
			p.notBeforeFrame = Time.frameCount;
			pending.Add(p);
		}

		// Done at the end of a later frame; isDone then.
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			Entry e = Find(sceneBuildIndex);
			if (e == null) return null;
			Pending p = new Pending();
			p.entry = e;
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
				pending.Remove(p);
				Load(p.entry);
				if (p.op != null) p.op.isDone = true;
			}
		}

		static void Load(Entry e)
		{
			foreach (GameObject root in EngineLoop.Roots())
				if (!root.dontDestroyOnLoad) EngineLoop.DestroyNow(root);
			active = new Scene();
			active.sceneName = e.name;
			active.index = e.index;
			// Each load writes a line to standard output here; Unity logs nothing on a scene load.
			Console.Out.WriteLine("[SceneManager] Loaded scene " + e.index + " " + e.name);
			try
			{
				if (e.build != null) e.build();
			}
			catch (Exception ex)
			{
				EngineLoop.HandleException(ex);
			}
		}

		internal static void Reset()
		{
			scenes.Clear();
			pending.Clear();
			active = new Scene();
		}
	}
}
