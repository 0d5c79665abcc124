// The main scene's level list, gameplay view and result screen parts.
using UnityEngine;
using static SceneKit;

public static partial class MainScene
{
	static void LevelItems(UI_LevelSelect_Manager manager)
	{
	}

	static void GameplayParts(UI_Gameplay_Controller view)
	{
	}

	static void ResultParts(UI_ResultScreen_Controller view)
	{
	}
}
