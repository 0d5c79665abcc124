// Stand-in for UnityEngine.GameObject: a named node with components (a Transform first), active flag, layer and tag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool dontDestroyOnLoad;
		string tagName = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
			Transform t = rect ? new RectTransform() : new Transform();
			t.owner = this;
			this.components.Add(t);
			EngineLoop.Register(this);
			EngineLoop.RegisterComponent(t);
			foreach (Type type in components)
				if (type != typeof(Transform) && type != typeof(RectTransform)) AddComponent(type);
		}

		// Used by Instantiate: no Transform yet, not registered.
		internal GameObject(bool bare) { }

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public int layer { get; set; }
		public bool isStatic { get; set; }
		public string tag { get { return tagName; } set { tagName = value ?? "Untagged"; } }
		public bool CompareTag(string t) { return tagName == t; }
		public UnityEngine.SceneManagement.Scene scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene(); } }

		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed) return false;
				Transform t = transform;
				while (t != null)
				{
					if (!t.owner.activeSelfFlag) return false;
					t = t.parentTransform;
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (destroyed || activeSelfFlag == value) return;
			activeSelfFlag = value;
			EngineLoop.RefreshActive(this);
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			if (destroyed) return null;
			if (componentType == typeof(Transform)) return transform;
			if (componentType == typeof(RectTransform))
				return transform as RectTransform ?? Transform.ReplaceWithRect(this);
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type needed in new Type[] { req.m_Type0, req.m_Type1, req.m_Type2 })
					if (needed != null && !needed.IsAbstract && !needed.IsInterface && GetComponent(needed) == null) AddComponent(needed);
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.owner = this;
			Serialization.FillDefaults(c);
			components.Add(c);
			EngineLoop.RegisterComponent(c);
			if (activeInHierarchy) EngineLoop.ActivateComponent(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}

		public T[] GetComponents<T>() { List<T> l = new List<T>(); Components.Collect(this, typeof(T), l, false, false, true); return l.ToArray(); }
		public void GetComponents<T>(List<T> results) { results.Clear(); Components.Collect(this, typeof(T), results, false, false, true); }
		public Component[] GetComponents(Type type) { List<Component> l = new List<Component>(); Components.Collect(this, type, l, false, false, true); return l.ToArray(); }

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)Components.InChildren(this, typeof(T), includeInactive); }
		public Component GetComponentInChildren(Type type) { return Components.InChildren(this, type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive) { return Components.InChildren(this, type, includeInactive); }

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { List<T> l = new List<T>(); Components.Collect(this, typeof(T), l, true, false, includeInactive); return l.ToArray(); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); Components.Collect(this, typeof(T), results, true, false, includeInactive); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { List<Component> l = new List<Component>(); Components.Collect(this, type, l, true, false, includeInactive); return l.ToArray(); }

		public T GetComponentInParent<T>() { return (T)(object)Components.InParent(this, typeof(T), false); }
		public T GetComponentInParent<T>(bool includeInactive) { return (T)(object)Components.InParent(this, typeof(T), includeInactive); }
		public Component GetComponentInParent(Type type) { return Components.InParent(this, type, false); }

		public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
		public T[] GetComponentsInParent<T>(bool includeInactive) { List<T> l = new List<T>(); Components.Collect(this, typeof(T), l, false, true, includeInactive); return l.ToArray(); }

		// ---- messages ----

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.DontRequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed) Messages.Send(mb, methodName, value);
			}
		}

		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.DontRequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			SendMessage(methodName, parameter, options);
			foreach (Transform child in transform.children.ToArray())
				if (!child.destroyed) child.gameObject.BroadcastMessage(methodName, parameter, options);
		}

		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.DontRequireReceiver); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options = SendMessageOptions.DontRequireReceiver)
		{
			for (Transform t = transform; t != null; t = t.parentTransform) t.gameObject.SendMessage(methodName, value, options);
		}

		// ---- find ----

		// A name finds an active object anywhere; a path with '/' is followed from an active root.
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			if (name.IndexOf('/') >= 0)
			{
				string path = name.TrimStart('/');
				int slash = path.IndexOf('/');
				string rootName = slash < 0 ? path : path.Substring(0, slash);
				foreach (GameObject root in EngineLoop.Roots())
				{
					if (root.name != rootName || !root.activeInHierarchy) continue;
					if (slash < 0) return root;
					Transform t = root.transform.Find(path.Substring(slash + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			foreach (GameObject go in EngineLoop.LiveGameObjects())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in EngineLoop.LiveGameObjects())
				if (go.tagName == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> l = new List<GameObject>();
			foreach (GameObject go in EngineLoop.LiveGameObjects())
				if (go.tagName == tag && go.activeInHierarchy) l.Add(go);
			return l.ToArray();
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	// Component look-ups shared by GameObject and Component.
	internal static class Components
	{
		internal static void Collect<T>(GameObject go, Type type, List<T> into, bool children, bool parents, bool includeInactive)
		{
			if ((!children && !parents) || includeInactive || go.activeInHierarchy) AddOwn(go, type, into);
			if (children)
				foreach (Transform child in go.transform.children)
					if (!child.destroyed) Collect(child.gameObject, type, into, true, false, includeInactive);
			if (parents)
				for (Transform t = go.transform.parentTransform; t != null; t = t.parentTransform)
					if (includeInactive || t.gameObject.activeInHierarchy) AddOwn(t.gameObject, type, into);
		}

		static void AddOwn<T>(GameObject go, Type type, List<T> into)
		{
			foreach (Component c in go.components)
				if (!c.destroyed && type.IsInstanceOfType(c)) into.Add((T)(object)c);
		}

		internal static Component InChildren(GameObject go, Type type, bool includeInactive)
		{
			if (includeInactive || go.activeInHierarchy)
			{
				Component c = go.GetComponent(type);
				if (c != null) return c;
			}
			foreach (Transform child in go.transform.children)
			{
				if (child.destroyed || (!includeInactive && !child.gameObject.activeInHierarchy)) continue;
				Component c = InChildren(child.gameObject, type, includeInactive);
				if (c != null) return c;
			}
			return null;
		}

		internal static Component InParent(GameObject go, Type type, bool includeInactive)
		{
			for (Transform t = go.transform; t != null; t = t.parentTransform)
			{
				if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
				Component c = t.gameObject.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}
	}
}
