// Stand-in for NGUI's UIToggle: an on/off switch that runs onChange when its value changes.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] bool mValue;
	[System.NonSerialized] bool mStarted;

	public bool value
	{
		get { return mValue; }
		set { Set(value, true); }
	}

	/// <summary>
	/// Sets the state; onChange runs only when it really changes and notify is true. Before Start the
	/// state is only stored: Start announces the starting state once through onChange.
	/// </summary>
	public void Set(bool state, bool notify = true)
	{
		if (!mStarted)
		{
			mValue = state;
			return;
		}
		if (mValue == state) return;
		mValue = state;
		if (notify) Notify();
	}

	void Start()
	{
		mStarted = true;
		Notify();
	}

	void Notify()
	{
		EventDelegate.Execute(onChange);
	}

	/// <summary>The "OnClick" message flips the toggle.</summary>
	void OnClick()
	{
		if (enabled && gameObject.activeInHierarchy) value = !value;
	}
}
