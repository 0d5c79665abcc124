// Stand-in for UnityEngine.Events (UnityAction, UnityEvent): a list of listeners run by Invoke.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		// Listeners added from code are not copied by Instantiate, as in Unity.
		[System.NonSerialized] readonly List<UnityAction> listeners = new List<UnityAction>();

		public void RemoveAllListeners()
		{
			listeners.Clear();
		}

		public void AddListener(UnityAction call)
		{
			if (call != null) listeners.Add(call);
		}

		/// <summary>Runs the listeners in the order they were added; changes made while running apply next time.</summary>
		public void Invoke()
		{
			UnityAction[] calls = listeners.ToArray();
			for (int i = 0; i < calls.Length; i++) calls[i]();
		}
	}
}
