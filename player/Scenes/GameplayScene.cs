// GameplayScene (no scene file), the scene that LevelItem asks SceneController to load: a plain root
// that shows the scene was loaded, and a SceneController whose ChangeScene (the menu button, as
// wired in the inspector) loads its sceneNumber, the older menu.
using UnityEngine;
using static SceneKit;

public static class GameplayScene
{
	public const int BuildIndex = 11;

	public static void Build()
	{
		GameObject root = Root("GameplayScene");
		Label("Title", root.transform, "Permainan");
		SceneController scenes = Obj("SceneController", root.transform).AddComponent<SceneController>();
		scenes.sceneNumber = OldMenuScene.BuildIndex;
		Button("BtnMenu", root.transform, scenes.ChangeScene);
		root.SetActive(true);
	}
}
