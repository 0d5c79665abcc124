// Helpers for the scene builders: objects, children, leaf widgets named after their fields,
// prefab templates and the bundled text assets of data/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class SceneKit
{
	/// <summary>
	/// The templates that stand in for prefabs: active objects under one inactive holder, so that
	/// none of them runs until it is instantiated.
	/// </summary>
	static GameObject prefabs;

	public static GameObject Obj(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent);
		}
		return go;
	}

	/// <summary>
	/// A child object named name holding a new T, with its leaf widget fields filled.
	/// </summary>
	public static T Add<T>(string name, Transform parent) where T : Component
	{
		return Fill(Obj(name, parent).AddComponent<T>());
	}

	/// <summary>
	/// A root for one scene part, inactive while it is built so that no Awake runs before the
	/// builder has set the fields (a scene file holds them already); Activate wakes it.
	/// </summary>
	public static GameObject Root(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	public static GameObject Prefab(string name)
	{
		if (prefabs == null)
		{
			prefabs = new GameObject("Prefabs");
			prefabs.SetActive(false);
			UnityEngine.Object.DontDestroyOnLoad(prefabs);
		}
		return Obj(name, prefabs.transform);
	}

	static readonly Type[] leafTypes =
	{
		typeof(UILabel), typeof(UISprite), typeof(UI2DSprite), typeof(UIWidget), typeof(UIButton), typeof(UIToggle),
		typeof(UIPlayTween), typeof(UITweener), typeof(UIPanel), typeof(UIGrid), typeof(UIScrollView),
		typeof(UnityEngine.UI.Text), typeof(UnityEngine.UI.Button), typeof(UnityEngine.UI.InputField), typeof(UnityEngine.UI.Image),
		typeof(BoxCollider2D), typeof(Animator), typeof(Spine.Unity.SkeletonAnimation)
	};

	/// <summary>
	/// Fills each null public or [SerializeField] field of a leaf widget type (or GameObject,
	/// Transform) with a new child object named after the field.
	/// </summary>
	public static T Fill<T>(T component) where T : Component
	{
		for (Type type = component.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null)
				{
					continue;
				}
				object value = field.GetValue(component);
				if (value != null && !(value is UnityEngine.Object && !(UnityEngine.Object)value))
				{
					continue;
				}
				Type ft = field.FieldType;
				if (ft == typeof(GameObject))
				{
					field.SetValue(component, Obj(field.Name, component.transform));
				}
				else if (ft == typeof(Transform))
				{
					field.SetValue(component, Obj(field.Name, component.transform).transform);
				}
				else if (Array.Exists(leafTypes, t => t.IsAssignableFrom(ft)) && !ft.IsAbstract)
				{
					field.SetValue(component, Obj(field.Name, component.transform).AddComponent(ft));
				}
			}
		}
		return component;
	}

	/// <summary>
	/// A text asset of data/, named after its file.
	/// </summary>
	public static TextAsset Data(string file)
	{
		TextAsset asset = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", file)));
		asset.name = Path.GetFileNameWithoutExtension(file);
		return asset;
	}

	/// <summary>
	/// A button child whose click runs action, as the inspector's On Click list would.
	/// </summary>
	public static UIButton Button(string name, Transform parent, EventDelegate.Callback action)
	{
		UIButton button = Obj(name, parent).AddComponent<UIButton>();
		if (action != null)
		{
			button.onClick.Add(new EventDelegate(action));
		}
		return button;
	}

	public static UILabel Label(string name, Transform parent, string text = "")
	{
		UILabel label = Obj(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// A panel that starts hidden (alpha 0) until a tween shows it.
	/// </summary>
	public static GameObject Panel(string name, Transform parent)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<UIPanel>().alpha = 0;
		return go;
	}

	/// <summary>
	/// A UIPlayTween named name that plays an alpha tween of the given group on target.
	/// </summary>
	public static UIPlayTween Fade(string name, GameObject target, float from, float to, int group)
	{
		TweenAlpha tween = target.AddComponent<TweenAlpha>();
		tween.from = from;
		tween.to = to;
		tween.duration = 0.3f;
		tween.tweenGroup = group;
		tween.enabled = false;
		UIPlayTween play = Obj(name, target.transform.parent).AddComponent<UIPlayTween>();
		play.tweenTarget = target;
		play.tweenGroup = group;
		return play;
	}
}
