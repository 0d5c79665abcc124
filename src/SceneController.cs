/*
 * Loads scenes either by name, when the shared screen event announces a scene, or by build index
 * through ChangeScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
    public int sceneNumber = 0;


    void OnEnable()
    {
        ScreenEventManager.onChangedSceneE += OnChangedScene;
    }

    void OnDisable()
    {
        ScreenEventManager.onChangedSceneE -= OnChangedScene;
    }



    private void OnChangedScene(SceneName scene)
    {
        // The enum member's name has to match a scene name included in the build.
        SceneManager.LoadScene(scene.ToString());
    }

    public void ChangeScene()
    {
        Debug.Log("Change Scene");
        SceneManager.LoadScene(sceneNumber);

    }
}
