// The scenes that the player registers with the engine's SceneManager (no scene files are written).
using UnityEngine.SceneManagement;

public static class Scenes
{
	public static void RegisterAll()
	{
		SceneManager.Register(0, "Boot", BootScene.Build);
		SceneManager.Register(1, "Main", MainScene.Build);
		SceneManager.Register(OldMenuScene.BuildIndex, "OldMenu", OldMenuScene.Build);
		SceneManager.Register(GameplayScene.BuildIndex, "GameplayScene", GameplayScene.Build);
		SceneManager.Register(TutorialScene.BuildIndex, "TestGameplayTutorial", TutorialScene.Build);
		SceneManager.Register(90, "PuzzleEditor", EditorScene.Build);
	}
}
