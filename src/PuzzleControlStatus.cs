/*
 * Scene-wide keyboard lock flag reached through the static Instance, which Awake points at the
 * latest instance before unlocking it.
 */
using UnityEngine;

public class PuzzleControlStatus : MonoBehaviour 
{
	public static PuzzleControlStatus Instance;

	bool _keyboardLock;
	public bool KeyboardLock
	{
		get
		{
			return _keyboardLock;
		}
		set
		{
			_keyboardLock = value;
		}
	}

	void Awake()
	{
		Instance = this;
		KeyboardLock = false;
	}

	public void SetLock(bool lockStat)
	{
		KeyboardLock = lockStat;
	}
}
