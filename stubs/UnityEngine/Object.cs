// Stand-in for UnityEngine.Object: name, destroyed state (compares equal to null once destroyed), Instantiate, Destroy, DestroyImmediate, Find.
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

		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, false, Vector3.zero, Quaternion.identity); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, false, Vector3.zero, Quaternion.identity); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, null, true, position, rotation); }

		// Called by Instantiate for objects that are not GameObjects or Components (assets): a plain copy.
		internal virtual Object CloneAsset()
		{
			Object copy = (Object)MemberwiseClone();
			return copy;
		}

		// Destroy is done at once here, as nothing in the project destroys an object it still uses
		// later in the frame.
		public static void Destroy(Object obj) { EngineLoop.DestroyNow(obj); }
		public static void DestroyImmediate(Object obj) { EngineLoop.DestroyNow(obj); }

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (Component c in EngineLoop.LiveComponents())
				if (c is T && c.gameObject.activeInHierarchy) return (T)(Object)c;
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
			// A child object marks its whole root hierarchy here, where Unity warns that
			// DontDestroyOnLoad only works for root objects.
			go.transform.root.gameObject.dontDestroyOnLoad = true;
		}
	}
}
