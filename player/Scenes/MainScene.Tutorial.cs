// The tutorial prefabs that TutorialController spawns.
using UnityEngine;
using static SceneKit;

public static partial class MainScene
{
	static GameObject[] TutorialPrefabs()
	{
		return new GameObject[0];
	}
}
