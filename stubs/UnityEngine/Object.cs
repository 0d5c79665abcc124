// Stand-in for UnityEngine.Object: name, destroyed state (compares equal to null once destroyed), Instantiate, Destroy, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextId = 1;
		readonly int instanceId = nextId++;
		string objectName = "";
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value ?? ""; }
		}

		public HideFlags hideFlags { get; set; }

		public int GetInstanceID() { return instanceId; }

		internal static bool IsDead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static implicit operator bool(Object exists) { return !IsDead(exists); }

		public static bool operator ==(Object a, Object b)
		{
			bool aDead = IsDead(a), bDead = IsDead(b);
			if (aDead || bDead) return aDead && bDead;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (ReferenceEquals(o, null) && other != null) return false;
			return this == o;
		}

		public override int GetHashCode() { return instanceId; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// ---- Instantiate ----

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Transform parent) { return Cloner.Clone(original, parent, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
		{
			return Cloner.Clone(original, parent, false, Vector3.zero, Quaternion.identity, instantiateInWorldSpace);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, null, true, position, rotation); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Cloner.Clone(original, parent, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object { return (T)Instantiate((Object)original, parent, instantiateInWorldSpace); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }

		// Called by Instantiate for objects that are not GameObjects or Components (assets): a plain copy.
		internal virtual Object CloneAsset()
		{
			Object copy = (Object)MemberwiseClone();
			return copy;
		}

		// ---- Destroy ----

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsDead(obj)) return;
			EngineLoop.ScheduleDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (IsDead(obj)) return;
			EngineLoop.DestroyNow(obj);
		}

		// ---- Find ----

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			foreach (Component c in EngineLoop.LiveComponents())
				if (type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy) return c;
			if (type == typeof(GameObject) || type.IsSubclassOf(typeof(GameObject)))
				foreach (GameObject go in EngineLoop.LiveGameObjects())
					if (go.activeInHierarchy) return go;
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (Object o in FindObjectsOfType(typeof(T))) found.Add((T)o);
			return found.ToArray();
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (Component c in EngineLoop.LiveComponents())
				if (type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy) found.Add(c);
			if (type == typeof(GameObject))
				foreach (GameObject go in EngineLoop.LiveGameObjects())
					if (go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			if (IsDead(go)) return;
			go.transform.root.gameObject.dontDestroyOnLoad = true;
		}
	}

	[Flags]
	public enum HideFlags
	{
		None = 0,
		HideInHierarchy = 1,
		HideInInspector = 2,
		DontSaveInEditor = 4,
		NotEditable = 8,
		DontSaveInBuild = 16,
		DontUnloadUnusedAsset = 32,
		DontSave = 52,
		HideAndDontSave = 61
	}
}
