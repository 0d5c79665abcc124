// Stand-in for Unity's serialization as far as the scripts see it: a new component's serialized fields start as
// empty instances, and Instantiate copies a hierarchy's serialized state (references inside the copy remapped).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Serialization
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly engineAssembly = typeof(Object).Assembly;

		// Fields declared on these engine classes are engine state, not serialized script state.
		internal static bool IsEngineBase(Type t)
		{
			return t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
				|| t == typeof(MonoBehaviour) || t == typeof(Transform);
		}

		internal static bool IsSerializedField(FieldInfo f)
		{
			if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		static bool IsSystemType(Type t)
		{
			string ns = t.Namespace ?? "";
			return t.Assembly == typeof(object).Assembly || ns == "System" || ns.StartsWith("System.") || ns.StartsWith("Newtonsoft");
		}

		// A plain class Unity would serialize inline: [Serializable], not an engine object, not a .NET library class.
		internal static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition && t.IsDefined(typeof(SerializableAttribute), false)
				&& !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && !IsSystemType(t);
		}

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		static object Create(Type t)
		{
			if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance(t, true);
			return RuntimeHelpers.GetUninitializedObject(t);
		}

		// ---- defaults of a new component ----

		internal static void FillDefaults(object target) { FillDefaults(target, 0); }

		static void FillDefaults(object target, int depth)
		{
			for (Type t = target.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (!IsSerializedField(f)) continue;
					Type ft = f.FieldType;
					object v = f.GetValue(target);
					if (v == null)
					{
						if (ft == typeof(string)) f.SetValue(target, "");
						else if (ft.IsArray && ft.GetArrayRank() == 1) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
						else if (IsList(ft)) f.SetValue(target, Activator.CreateInstance(ft));
						else if (IsSerializableClass(ft) && depth < 7)
						{
							object o = Create(ft);
							FillDefaults(o, depth + 1);
							f.SetValue(target, o);
						}
					}
					else if (IsSerializableClass(ft) && ft == v.GetType() && depth < 7) FillDefaults(v, depth + 1);
				}
			}
		}

		// ---- copying for Instantiate ----

		sealed class Skip
		{
			internal static readonly Skip Value = new Skip();
		}

		// Copies the fields Unity would serialize (all fields for the stand-ins' own classes, which keep their state
		// in plain fields) from src to dst; map holds the originals already copied and their copies.
		internal static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
			{
				bool engineSide = t.Assembly == engineAssembly;
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (f.IsStatic || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!engineSide && !IsSerializedField(f)) continue;
					object v = CopyValue(f.GetValue(src), map, engineSide, true);
					if (!(v is Skip)) f.SetValue(dst, v);
				}
			}
		}

		static object CopyValue(object v, Dictionary<object, object> map, bool engineSide, bool atField)
		{
			// A null value stays null in the copy here, while Unity's serializer keeps no null for
			// a script's string, array, List or [Serializable] class field and gives the copy an
			// empty one.
			if (v == null) return null;
			object mapped;
			Object uo = v as Object;
			if (!ReferenceEquals(uo, null)) return map.TryGetValue(uo, out mapped) ? mapped : uo;
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			if (map.TryGetValue(v, out mapped)) return mapped;
			Delegate d = v as Delegate;
			if (d != null) return engineSide ? Rebind(d, map) : (atField ? Skip.Value : v);
			if (t.IsArray && t.GetArrayRank() == 1)
			{
				Array a = (Array)v;
				Array na = Array.CreateInstance(t.GetElementType(), a.Length);
				map[v] = na;
				for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, engineSide, false), i);
				return na;
			}
			if (IsList(t))
			{
				IList l = (IList)v;
				IList nl = (IList)Activator.CreateInstance(t);
				map[v] = nl;
				foreach (object item in l) nl.Add(CopyValue(item, map, engineSide, false));
				return nl;
			}
			bool engineClass = engineSide && t.Assembly == engineAssembly;
			if (IsSerializableClass(t) || engineClass)
			{
				object o = Create(t);
				// Through the map, a plain class instance that two fields share stays shared in
				// the copy here; Unity serializes such instances inline, so each field of its copy
				// gets its own instance.
				map[v] = o;
				CopyPlain(v, o, map, engineClass);
				return o;
			}
			if (engineSide && v is IDictionary && t.GetConstructor(Type.EmptyTypes) != null)
			{
				IDictionary nd = (IDictionary)Activator.CreateInstance(t);
				map[v] = nd;
				foreach (DictionaryEntry e in (IDictionary)v) nd[e.Key] = CopyValue(e.Value, map, true, false);
				return nd;
			}
			// not something Unity serializes: the copy keeps what its constructor gave it (shared inside a list)
			return atField && !engineSide ? (object)Skip.Value : v;
		}

		static void CopyPlain(object src, object dst, Dictionary<object, object> map, bool allFields)
		{
			for (Type t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (f.IsStatic || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!allFields && !IsSerializedField(f)) continue;
					object v = CopyValue(f.GetValue(src), map, allFields, true);
					if (!(v is Skip)) f.SetValue(dst, v);
				}
		}

		static Delegate Rebind(Delegate d, Dictionary<object, object> map)
		{
			Delegate result = null;
			foreach (Delegate part in d.GetInvocationList())
			{
				object target;
				Delegate np = part;
				if (part.Target != null && map.TryGetValue(part.Target, out target))
					np = Delegate.CreateDelegate(part.GetType(), target, part.Method, false) ?? part;
				result = Delegate.Combine(result, np);
			}
			return result;
		}
	}

	internal static class Cloner
	{
		internal static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
		{
			if (Object.IsDead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject;
			if (source == null && original is Component) source = ((Component)original).gameObject;
			if (source == null)
			{
				Object copy = original.CloneAsset();
				copy.destroyed = false;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Component> pairs = new List<Component>();
			GameObject root = CloneTree(source, map, pairs);
			foreach (Component src in pairs)
			{
				Component dst = (Component)map[src];
				Serialization.CopyFields(src, dst, map);
				if (src is Behaviour) ((Behaviour)dst).enabledFlag = ((Behaviour)src).enabledFlag;
			}
			root.name = source.name + "(Clone)";

			Transform rt = root.transform, st = source.transform;
			if (parent != null && !parent.destroyed)
			{
				rt.parentTransform = parent;
				parent.children.Add(rt);
			}
			if (placed)
			{
				rt.position = position;
				rt.rotation = rotation;
			}
			else if (parent == null)
			{
				rt.position = st.position;
				rt.rotation = st.rotation;
			}

			Register(root);
			if (root.activeInHierarchy) EngineLoop.RefreshActive(root);
			return original is GameObject ? root : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<Component> pairs)
		{
			GameObject go = new GameObject(true);
			go.name = src.name;
			go.activeSelfFlag = src.activeSelfFlag;
			go.layer = src.layer;
			go.tag = src.tag;
			map[src] = go;
			foreach (Component c in src.components)
			{
				if (c.destroyed) continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.owner = go;
				go.components.Add(nc);
				map[c] = nc;
				pairs.Add(c);
				Transform t = c as Transform;
				if (t != null)
				{
					Transform nt = (Transform)nc;
					nt.localPosition = t.localPosition;
					nt.localRotation = t.localRotation;
					nt.localScale = t.localScale;
				}
			}
			foreach (Transform child in src.transform.children)
			{
				if (child.destroyed) continue;
				GameObject cg = CloneTree(child.owner, map, pairs);
				cg.transform.parentTransform = go.transform;
				go.transform.children.Add(cg.transform);
			}
			return go;
		}

		static void Register(GameObject go)
		{
			EngineLoop.Register(go);
			foreach (Component c in go.components) EngineLoop.RegisterComponent(c);
			foreach (Transform child in go.transform.children) Register(child.owner);
		}
	}
}
