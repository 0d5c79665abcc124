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

		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.owner = this;
			components.Add(t);
			EngineLoop.Register(this);
			EngineLoop.RegisterComponent(t);
		}

		// Used by Instantiate: no Transform yet, not registered.
		internal GameObject(bool bare) { }

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		/// <summary>
		/// Any int is kept here, while Unity takes only layers 0 to 31 and logs an error for any
		/// other value.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is taken as a tag here, and null becomes Untagged; Unity instead rejects a
		/// tag that is not defined in the project's tag list.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value ?? "Untagged"; } }
		public bool CompareTag(string t) { return tagName == t; }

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

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			if (destroyed) return null;
			if (componentType == typeof(Transform)) return transform;
			if (componentType == typeof(RectTransform))
				return transform as RectTransform ?? Transform.ReplaceWithRect(this);
			// Only m_Type0 of each RequireComponent is added here; Unity also adds the second and
			// third types that the attribute can name.
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (!req.m_Type0.IsAbstract && GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.owner = this;
			Serialization.FillDefaults(c);
			components.Add(c);
			EngineLoop.RegisterComponent(c);
			if (activeInHierarchy) EngineLoop.ActivateComponent(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>() { List<T> l = new List<T>(); Components.Collect(this, typeof(T), l, false, true); return l.ToArray(); }

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)Components.InChildren(this, typeof(T), includeInactive); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) { List<T> l = new List<T>(); Components.Collect(this, typeof(T), l, true, includeInactive); return l.ToArray(); }

		public T GetComponentInParent<T>() { return (T)(object)Components.InParent(this, typeof(T)); }

		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed) Messages.Send(mb, methodName, value);
			}
		}
	}

	internal static class Components
	{
		internal static void Collect<T>(GameObject go, Type type, List<T> into, bool children, bool includeInactive)
		{
			if (!children || includeInactive || go.activeInHierarchy)
				foreach (Component c in go.components)
					if (!c.destroyed && type.IsInstanceOfType(c)) into.Add((T)(object)c);
			if (children)
				foreach (Transform child in go.transform.children)
					if (!child.destroyed) Collect(child.gameObject, type, into, true, includeInactive);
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

		internal static Component InParent(GameObject go, Type type)
		{
			for (Transform t = go.transform; t != null; t = t.parentTransform)
			{
				if (!t.gameObject.activeInHierarchy) continue;
				Component c = t.gameObject.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}
	}
}
