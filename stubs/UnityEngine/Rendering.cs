// Stand-in for UnityEngine's Renderer, TrailRenderer, Animator and Camera: plain components that keep what is set
// (the Animator prints it), and a camera that maps screen pixels onto the world for ScreenPointToRay.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
	}

	public class TrailRenderer : Renderer
	{
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		readonly List<string> triggers = new List<string>();

		public float speed { get; set; } = 1f;
		// the state last asked for with Play
		public string currentState { get; private set; }
		// the triggers set and not yet reset, in order
		public List<string> pendingTriggers { get { return triggers; } }

		void Note(string what) { Console.Out.WriteLine("[Animator] " + name + " " + what); }

		public void SetInteger(string name, int value) { parameters[name] = value; Note("SetInteger " + name + " " + value); }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) && v is int ? (int)v : 0; }
		public void SetFloat(string name, float value) { parameters[name] = value; Note("SetFloat " + name + " " + value); }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
		public void SetBool(string name, bool value) { parameters[name] = value; Note("SetBool " + name + " " + value); }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
		public void SetTrigger(string name) { triggers.Add(name); Note("SetTrigger " + name); }
		public void ResetTrigger(string name) { triggers.Remove(name); }
		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
		public void Play(string stateName, int layer, float normalizedTime) { currentState = stateName; triggers.Clear(); Note("Play " + stateName); }
	}

	public class Camera : Behaviour
	{
		const float screenWidth = 720f, screenHeight = 1280f, orthographicSize = 1f, nearClipPlane = 0.3f;

		// The enabled camera tagged MainCamera (else any enabled camera); a plain one is made when the scene has none.
		public static Camera main
		{
			get
			{
				Camera any = null;
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
				{
					Camera c = (Camera)o;
					if (!c.enabled) continue;
					if (c.CompareTag("MainCamera")) return c;
					if (any == null) any = c;
				}
				if (any != null) return any;
				GameObject go = new GameObject("Main Camera");
				go.tag = "MainCamera";
				go.transform.position = new Vector3(0f, 0f, -10f);
				DontDestroyOnLoad(go);
				return go.AddComponent<Camera>();
			}
		}

		// Orthographic mapping of a 720 x 1280 screen: its height spans 2 * orthographicSize world units around the
		// camera; the ray starts on the near clip plane.
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float unitsPerPixel = 2f * orthographicSize / screenHeight;
			Vector3 c = transform.position;
			Vector3 origin = new Vector3(c.x + (pos.x - screenWidth / 2f) * unitsPerPixel, c.y + (pos.y - screenHeight / 2f) * unitsPerPixel, c.z + nearClipPlane);
			return new Ray(origin, transform.forward);
		}
	}

	public struct Ray
	{
		Vector3 o;
		Vector3 d;

		internal Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }

		public Vector3 origin { get { return o; } }
		public Vector3 direction { get { return d; } }
	}
}
