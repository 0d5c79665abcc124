// Stand-in for UnityEngine.MonoBehaviour: messages by name, coroutines and Invoke, all run by EngineLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return CoroutineRunner.Start(this, routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo mi = Messages.Find(GetType(), methodName);
			if (mi == null || !typeof(IEnumerator).IsAssignableFrom(mi.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			if (!CoroutineRunner.CanStart(this)) return null;
			IEnumerator routine = (IEnumerator)mi.Invoke(this, mi.GetParameters().Length == 0 ? null : new object[] { null });
			return CoroutineRunner.Start(this, routine, methodName);
		}

		public void StopCoroutine(IEnumerator routine) { CoroutineRunner.Stop(this, c => ReferenceEquals(c.routine, routine)); }
		public void StopCoroutine(string methodName) { CoroutineRunner.Stop(this, c => c.methodName == methodName); }
		public void StopAllCoroutines() { CoroutineRunner.Stop(this, c => true); }

		public void Invoke(string methodName, float time) { Invoker.Add(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			if (repeatRate <= 0.00001f) throw new UnityException("Invoke repeat rate has to be larger than 0.00001F");
			Invoker.Add(this, methodName, time, repeatRate);
		}
		public void CancelInvoke(string methodName) { Invoker.Cancel(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	// Finds and calls MonoBehaviour messages by name (any visibility, declared in the class or a base class).
	internal static class Messages
	{
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> cache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static MethodInfo Find(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!cache.TryGetValue(type, out byName)) cache[type] = byName = new Dictionary<string, MethodInfo>();
			MethodInfo found;
			if (byName.TryGetValue(name, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(Flags))
				{
					if (mi.Name != name || mi.IsGenericMethodDefinition || mi.GetParameters().Length > 1) continue;
					if (found == null || mi.GetParameters().Length == 0) found = mi;
				}
				if (found != null) break;
			}
			byName[name] = found;
			return found;
		}

		internal static bool Has(MonoBehaviour mb, string name) { return Find(mb.GetType(), name) != null; }

		// Calls the message if the behaviour has it; a returned IEnumerator runs as a coroutine.
		internal static void Call(MonoBehaviour mb, string name) { Send(mb, name, null); }

		internal static void Send(MonoBehaviour mb, string name, object value)
		{
			MethodInfo mi = Find(mb.GetType(), name);
			if (mi == null) return;
			ParameterInfo[] ps = mi.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				object v = value;
				if (v == null && ps[0].ParameterType.IsValueType) v = Activator.CreateInstance(ps[0].ParameterType);
				args = new object[] { v };
			}
			object result;
			try
			{
				result = mi.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e)
			{
				EngineLoop.HandleException(e);
				return;
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null && !mb.destroyed) mb.StartCoroutine(routine);
		}
	}
}
