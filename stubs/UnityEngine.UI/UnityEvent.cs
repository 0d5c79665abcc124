// Stand-in for UnityEngine.Events (UnityAction, UnityEventBase, UnityEvent): a list of listeners run by Invoke.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public abstract class UnityEventBase
	{
		// Listeners added from code are not copied by Instantiate, as in Unity.
		[System.NonSerialized] protected readonly List<UnityAction> listeners = new List<UnityAction>();

		public void RemoveAllListeners()
		{
			listeners.Clear();
		}
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call)
		{
			if (call != null) listeners.Add(call);
		}

		public void RemoveListener(UnityAction call)
		{
			listeners.Remove(call);
		}

		/// <summary>Runs the listeners in the order they were added; changes made while running apply next time.</summary>
		public void Invoke()
		{
			UnityAction[] calls = listeners.ToArray();
			for (int i = 0; i < calls.Length; i++) calls[i]();
		}
	}
}
