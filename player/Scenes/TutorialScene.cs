// TestGameplayTutorial (no scene file), the scene that RedirectToTutorialScene loads: the boot
// scene with its GameController's Clear Data set, so that every start plays the gameplay tutorial
// from an empty save, and the redirect's own button (BtnToTutorial), which loads it again.
using UnityEngine;
using static SceneKit;

public static class TutorialScene
{
	public const int BuildIndex = 12;

	public static void Build()
	{
		// The boot objects of an earlier start outlive the load; this scene brings its own.
		if (GameController.Instance)
		{
			Object.DestroyImmediate(GameController.Instance.transform.root.gameObject);
		}
		BootScene.Build();
		GameController.Instance.IsClearData = true;
		Transform ui = Object.FindObjectOfType<TTST_SceneManager>().transform.parent;
		RedirectToTutorialScene redirect = Obj("Redirect", ui).AddComponent<RedirectToTutorialScene>();
		redirect.btnToTutorial = MainScene.LabelButton("BtnToTutorial", redirect.transform, "Ulangi Tutorial");
	}
}
