/*
 * On Start, hooks the assigned button's click to load a fixed tutorial scene by name.
 */
using UnityEngine.SceneManagement;

public class RedirectToTutorialScene : UnityEngine.MonoBehaviour
{
	public UIButton btnToTutorial;

	private void Start()
	{
		btnToTutorial.onClick.Add(new EventDelegate(GoToTutorial));
	}

	private void GoToTutorial()
	{
		SceneManager.LoadScene("TestGameplayTutorial");
	}
}
