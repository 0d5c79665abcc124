// Stand-in for UnityEngine's Renderer, TrailRenderer, Animator and Camera: plain components that keep what is set
// (the Animator prints it), and a camera that maps screen pixels onto the world for ScreenPointToRay.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingLayerID { get; set; }
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public bool emitting { get; set; } = true;
		public void Clear() { }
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

	public enum CameraClearFlags
	{
		Skybox = 1,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4
	}

	public class Camera : Behaviour
	{
		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 1f;
		public float fieldOfView { get; set; } = 60f;
		public float depth { get; set; }
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; } = Color.black;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.SolidColor;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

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

		public static Camera current { get { return main; } }

		public static Camera[] allCameras
		{
			get { List<Camera> l = new List<Camera>(); foreach (Object o in FindObjectsOfType(typeof(Camera))) if (((Camera)o).enabled) l.Add((Camera)o); return l.ToArray(); }
		}

		// Orthographic mapping: the screen's height spans 2 * orthographicSize world units around the camera.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unitsPerPixel = 2f * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unitsPerPixel, c.y + (p.y - Screen.height / 2f) * unitsPerPixel, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			float pixelsPerUnit = Screen.height / (2f * orthographicSize);
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) * pixelsPerUnit + Screen.width / 2f, (w.y - c.y) * pixelsPerUnit + Screen.height / 2f, w.z - c.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
		public Vector3 ViewportToScreenPoint(Vector3 p) { return new Vector3(p.x * Screen.width, p.y * Screen.height, p.z); }
		public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(ViewportToScreenPoint(p)); }
		public Vector3 WorldToViewportPoint(Vector3 w) { return ScreenToViewportPoint(WorldToScreenPoint(w)); }

		public Ray ScreenPointToRay(Vector3 pos)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(pos.x, pos.y, nearClipPlane));
			return new Ray(origin, transform.forward);
		}
	}

	public struct Ray
	{
		Vector3 o;
		Vector3 d;

		public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }

		public Vector3 origin { get { return o; } set { o = value; } }
		public Vector3 direction { get { return d; } set { d = value.normalized; } }
		public Vector3 GetPoint(float distance) { return o + d * distance; }
		public override string ToString() { return "Origin: " + o + ", Dir: " + d; }
	}
}
