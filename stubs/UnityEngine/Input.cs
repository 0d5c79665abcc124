// Stand-in for UnityEngine.Input: keys and one pointer (mouse button 0 = touch 0) simulated by the player, frame by frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		// the frame each simulated key is down in
		static readonly Dictionary<KeyCode, int> keyFrames = new Dictionary<KeyCode, int>();

		// the pointer: what the player set for a frame, and the state of the current frame
		class PointerState
		{
			public TouchPhase phase;
			public Vector2 position;
		}

		static readonly Dictionary<int, PointerState> pointerPlan = new Dictionary<int, PointerState>();
		static PointerState pointer;
		static Vector2 lastPosition;

		static int TargetFrame { get { return EngineLoop.inFrame ? Time.frameCount : Time.frameCount + 1; } }

		// ---- simulation (the player's hook) ----

		// The key is down for the next frame only (GetKeyDown and GetKey true then, GetKeyUp the frame after).
		public static void SimulateKeyDown(KeyCode key) { keyFrames[key] = TargetFrame; }

		// The pointer for the next frame: Began presses mouse button 0 / touch 0, Moved drags, Ended releases.
		// Without a new call it stays held (Stationary) after Began/Moved and is gone the frame after Ended/Canceled.
		public static void SimulatePointer(TouchPhase phase, Vector2 position)
		{
			PointerState s = new PointerState();
			s.phase = phase;
			s.position = position;
			pointerPlan[TargetFrame] = s;
			if (EngineLoop.inFrame) Apply(s);
		}

		// No pointer from the next frame on.
		public static void ClearPointer()
		{
			pointerPlan[TargetFrame] = null;
			if (EngineLoop.inFrame) Apply(null);
		}

		internal static void BeginFrame()
		{
			PointerState planned;
			if (pointerPlan.TryGetValue(Time.frameCount, out planned))
			{
				pointerPlan.Remove(Time.frameCount);
				Apply(planned);
			}
			else if (pointer != null && (pointer.phase == TouchPhase.Ended || pointer.phase == TouchPhase.Canceled)) Apply(null);
			else if (pointer != null)
			{
				PointerState held = new PointerState();
				held.phase = TouchPhase.Stationary;
				held.position = pointer.position;
				Apply(held);
			}
		}

		static void Apply(PointerState s)
		{
			pointer = s;
			if (s != null) lastPosition = s.position;
		}

		internal static void Reset()
		{
			keyFrames.Clear();
			pointerPlan.Clear();
			pointer = null;
			lastPosition = Vector2.zero;
		}

		// ---- keys ----

		static int KeyFrame(KeyCode key)
		{
			int f;
			return keyFrames.TryGetValue(key, out f) ? f : int.MinValue;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			if (key == KeyCode.Mouse0) return GetMouseButtonDown(0);
			return KeyFrame(key) == Time.frameCount;
		}

		public static bool GetKey(KeyCode key)
		{
			if (key == KeyCode.Mouse0) return GetMouseButton(0);
			return KeyFrame(key) == Time.frameCount;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			if (key == KeyCode.Mouse0) return GetMouseButtonUp(0);
			return KeyFrame(key) == Time.frameCount - 1;
		}

		// ---- pointer ----

		public static bool GetMouseButtonDown(int button) { return button == 0 && pointer != null && pointer.phase == TouchPhase.Began; }

		public static bool GetMouseButton(int button)
		{
			return button == 0 && pointer != null && (pointer.phase == TouchPhase.Began || pointer.phase == TouchPhase.Moved || pointer.phase == TouchPhase.Stationary);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && pointer != null && (pointer.phase == TouchPhase.Ended || pointer.phase == TouchPhase.Canceled);
		}

		public static Vector3 mousePosition { get { return new Vector3(lastPosition.x, lastPosition.y, 0f); } }
		public static int touchCount { get { return pointer == null ? 0 : 1; } }

		public static Touch GetTouch(int index)
		{
			if (pointer == null || index != 0) throw new ArgumentException("Index out of bounds.");
			Touch t = new Touch();
			t.position = pointer.position;
			t.phase = pointer.phase;
			return t;
		}
	}
}
