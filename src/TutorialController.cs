/*
 * Spawns the tutorial prefabs as children when not every tutorial is complete, answers per-state
 * completion checks from player progress, and stores the button transforms reported through the
 * position event, indexed by their BUTTON_TUTORIAL value.
 */
using UnityEngine;


public class TutorialController: MonoBehaviour {

	public GameObject[] objectsToLoad;
	public bool isGameplayTutorialShown;
	/// <summary>
	/// The array has four slots, so BUTTON_TUTORIAL values used with it must fall in 0 to 3.
	/// </summary>
	public Transform[] buttonPosition = new Transform[4];

	void OnEnable()
	{
		UI_Event.onGameObjectPositionE += UI_Event_onGameObjectPositionE;
	}

	void OnDisable()
	{
		UI_Event.onGameObjectPositionE -= UI_Event_onGameObjectPositionE;
	}

	public void Start()
	{
		isGameplayTutorialShown = false;
		
		if (!GameController.Instance.player_progress.IsAllTutorialCompleted) 
		{
			InstantiateObject ();
		}
	}

	public void InstantiateObject()
	{
		for (int i = 0; i < objectsToLoad.Length; i++) 
		{
			Instantiate(objectsToLoad[i], transform);
		}
	}

	public bool IsTutorialCompleted(MAIN_MENU_TUTORIAL_STATE state)
	{
		bool complete;
		switch (state)
		{
		case MAIN_MENU_TUTORIAL_STATE.DAILY:
			complete = GameController.Instance.player_progress.IS_DAILY_CATEGORY_TUTORIAL_COMPLETED;
			break;
		case MAIN_MENU_TUTORIAL_STATE.MAIN:
			complete = GameController.Instance.player_progress.IS_MAIN_CATEGORY_TUTORIAL_COMPLETED;
			break;
		case MAIN_MENU_TUTORIAL_STATE.EVENT:
			complete = GameController.Instance.player_progress.IS_SPECIAL_CATEGORY_TUTORIAL_COMPLETED;
			break;
		default :
			// An unrecognised state is reported as not complete.
			return false;
		}
		return complete;
	}

	void UI_Event_onGameObjectPositionE (Transform position, BUTTON_TUTORIAL btn)
	{
		buttonPosition [(int)btn] = position;
	}

	public Transform GetButtonPosition (BUTTON_TUTORIAL btn)
	{
		return buttonPosition[(int)btn];
	}
}
