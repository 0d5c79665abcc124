// The player's commands: wait, click, drag, type, key, swipe, screen, pause, resume, quit.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class PlayerCommands
{
	/// <summary>
	/// Runs one command line; false ends the run.
	/// </summary>
	public static bool Run(string line)
	{
		string[] parts = line.Trim().Split(new[] { ' ' }, 2);
		string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
		switch (parts[0])
		{
			case "wait":
				EngineLoop.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "click":
				Click(arg);
				break;
			case "drag":
				Drag(arg);
				break;
			case "type":
				Type(arg);
				break;
			case "key":
				Input.SimulateKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), arg));
				EngineLoop.Step();
				break;
			case "swipe":
				Swipe(arg);
				break;
			case "screen":
				Console.Write(Screen());
				break;
			case "pause":
				EngineLoop.SendApplicationPause(true);
				EngineLoop.Step();
				break;
			case "resume":
				EngineLoop.SendApplicationPause(false);
				EngineLoop.Step();
				break;
			case "quit":
				Application.Quit();
				return false;
			default:
				Console.WriteLine("unknown command: " + parts[0]);
				break;
		}
		return !EngineLoop.QuitRequested;
	}

	/// <summary>
	/// Presses the button (NGUI or uGUI) or taps the object at PATH: its components get OnClick.
	/// </summary>
	public static bool Click(string path)
	{
		GameObject go = Touchable(path);
		if (go == null)
		{
			return false;
		}
		go.SendMessage("OnClick");
		EngineLoop.Step();
		return true;
	}

	/// <summary>
	/// drag PATH DX DY: presses the object at PATH, drags it by (DX, DY) over a few frames and
	/// releases it, as NGUI sends OnPress and OnDrag to what is touched.
	/// </summary>
	static void Drag(string arg)
	{
		string[] n = arg.Split(' ');
		GameObject go = Touchable(string.Join(" ", n, 0, n.Length - 2));
		if (go == null)
		{
			return;
		}
		const int steps = 5;
		Vector2 step = new Vector2(Num(n[n.Length - 2]), Num(n[n.Length - 1])) * (1f / steps);
		go.SendMessage("OnPress", true);
		EngineLoop.Step();
		for (int i = 0; i < steps; i++)
		{
			go.SendMessage("OnDrag", step);
			EngineLoop.Step();
		}
		go.SendMessage("OnPress", false);
		EngineLoop.Step();
	}

	/// <summary>
	/// The object at PATH if a touch can reach it: seen as screen sees it, down its parents.
	/// </summary>
	static GameObject Touchable(string path)
	{
		GameObject go = Find(path);
		if (go == null)
		{
			Console.WriteLine("no active object " + path);
			return null;
		}
		bool seen = OnScreen(go);
		for (Transform t = go.transform; t != null && seen; t = t.parent)
		{
			seen = Shown(t.gameObject);
		}
		if (!seen)
		{
			Console.WriteLine("not visible: " + path);
			return null;
		}
		return go;
	}

	/// <summary>
	/// Whether the object itself hides nothing: no NGUI alpha of zero, not scaled to nothing.
	/// </summary>
	static bool Shown(GameObject go)
	{
		UIRect rect = go.GetComponent<UIRect>();
		return !(rect != null && rect.alpha < 0.01f) && go.transform.localScale.x != 0;
	}

	/// <summary>
	/// Whether the object stands on the screen: within half its width of the centre.
	/// </summary>
	static bool OnScreen(GameObject go)
	{
		return Mathf.Abs(go.transform.position.x) <= MainScene.ScreenWidth / 2;
	}

	static void Type(string arg)
	{
		string[] parts = arg.Split(new[] { ' ' }, 2);
		GameObject go = Find(parts[0]);
		UnityEngine.UI.InputField field = go == null ? null : go.GetComponent<UnityEngine.UI.InputField>();
		if (field == null)
		{
			Console.WriteLine("no input field " + parts[0]);
			return;
		}
		field.text = parts.Length > 1 ? parts[1] : string.Empty;
		EngineLoop.Step();
	}

	static void Swipe(string arg)
	{
		string[] n = arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		Vector2 from = new Vector2(Num(n[0]), Num(n[1]));
		Vector2 to = new Vector2(Num(n[2]), Num(n[3]));
		const int steps = 5;
		Input.SimulatePointer(TouchPhase.Began, from);
		EngineLoop.Step();
		for (int i = 1; i <= steps; i++)
		{
			Input.SimulatePointer(TouchPhase.Moved, from + (to - from) * ((float)i / steps));
			EngineLoop.Step();
		}
		Input.SimulatePointer(TouchPhase.Ended, to);
		EngineLoop.Step();
		Input.ClearPointer();
		EngineLoop.Step();
	}

	static float Num(string s)
	{
		return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The active object at a full path (Root/Child/...), or else the first active one whose path
	/// ends with it; PATH#N takes the Nth of those instead (clones share a name).
	/// </summary>
	public static GameObject Find(string path)
	{
		int n = 1;
		int hash = path.LastIndexOf('#');
		if (hash > 0 && int.TryParse(path.Substring(hash + 1), out n))
		{
			path = path.Substring(0, hash);
		}
		else
		{
			n = 1;
		}
		List<GameObject> matches = new List<GameObject>();
		foreach (GameObject root in EngineLoop.Roots())
		{
			Find(root, root.name, path, matches);
		}
		GameObject exact = matches.Find(go => Path(go) == path);
		if (exact != null && n == 1)
		{
			return exact;
		}
		return n <= matches.Count ? matches[n - 1] : null;
	}

	static void Find(GameObject go, string goPath, string path, List<GameObject> matches)
	{
		if (!go.activeInHierarchy)
		{
			return;
		}
		if (goPath == path || goPath.EndsWith("/" + path))
		{
			matches.Add(go);
		}
		foreach (Transform child in go.transform)
		{
			Find(child.gameObject, goPath + "/" + child.name, path, matches);
		}
	}

	static string Path(GameObject go)
	{
		return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
	}

	/// <summary>
	/// Each active widget that can be seen (NGUI alpha above zero down its parents, not scaled to
	/// nothing, and on the screen, within half its width of the centre): its path, label text, sprite
	/// name, and whether it is a button.
	/// </summary>
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject root in EngineLoop.Roots())
		{
			Print(root, root.name, sb);
		}
		return sb.ToString();
	}

	static void Print(GameObject go, string path, StringBuilder sb)
	{
		if (!go.activeInHierarchy || !Shown(go))
		{
			return;
		}
		List<string> items = new List<string>();
		UILabel label = go.GetComponent<UILabel>();
		if (label != null) items.Add("\"" + label.text + "\"");
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) items.Add("sprite=" + sprite.spriteName);
		UnityEngine.UI.Text text = go.GetComponent<UnityEngine.UI.Text>();
		if (text != null) items.Add("\"" + text.text + "\"");
		UnityEngine.UI.InputField field = go.GetComponent<UnityEngine.UI.InputField>();
		if (field != null) items.Add("input=\"" + field.text + "\"");
		UIToggle toggle = go.GetComponent<UIToggle>();
		if (toggle != null) items.Add("toggle=" + toggle.value);
		UIButton button = go.GetComponent<UIButton>();
		if (button != null) items.Add(button.isEnabled ? "[button]" : "[button disabled]");
		if (go.GetComponent<UnityEngine.UI.Button>() != null) items.Add("[button]");
		if (items.Count > 0 && OnScreen(go))
		{
			sb.Append(path).Append(": ").Append(string.Join(" ", items)).Append('\n');
		}
		foreach (Transform child in go.transform)
		{
			Print(child.gameObject, path + "/" + child.name, sb);
		}
	}
}
