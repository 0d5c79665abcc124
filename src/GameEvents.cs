/*
 * Decouples the game flow's raisers from their listeners through static events. Each raiser calls
 * its event only when it has subscribers, so raising with no subscribers does nothing. Handlers
 * run synchronously, in subscription order, before the raiser returns. Because the events are
 * static, a subscription lasts until it is removed, even after the subscriber's scene object is
 * destroyed.
 */
using System.Collections.Generic;
/// <summary>
/// Static event hub for the game's flow (level choice, puzzle set-up, tutorial, main menu); each raiser checks for null first.
/// </summary>
public class GameEvents
{
	/// <summary>
	/// The category and index go to every listener unchanged; this class does no range check on the
	/// index.
	/// </summary>
	public delegate void LevelSelectedHandler(PuzzleCategoryModel category, int index);
	public delegate void ActionHandler();
	public delegate void BoolHandler(bool value);
	public delegate void MainMenuShowedHandler(MainMenuState state);
	public delegate void MainCategoryChildHandler(List<UI_Item_MainCategory> items);
	public delegate void EventCategoryChildHandler(List<UI_Item_EventCategory> items);

	/// <summary>
	/// Listeners must unsubscribe, usually in OnDisable or OnDestroy, or a destroyed object's
	/// handler is still called.
	/// </summary>
	public static event LevelSelectedHandler onLevelSelectedE;
	public static void OnLevelSelected(PuzzleCategoryModel category, int index)
	{
		// An event with no subscribers is null; calling it without this check would throw
		// NullReferenceException.
		if (onLevelSelectedE != null)
		{
			// If one handler throws, the handlers after it in the invocation list do not run, and
			// the exception reaches the raiser.
			onLevelSelectedE(category, index);
		}
	}

	public static event ActionHandler onPoolAllPuzzleLetterE;
	public static void PoolAllPuzzleLetter()
	{
		if (onPoolAllPuzzleLetterE != null)
		{
			onPoolAllPuzzleLetterE();
		}
	}

	public static event ActionHandler onInitializePuzzleE;
	public static void InitializePuzzle()
	{
		if (onInitializePuzzleE != null)
		{
			onInitializePuzzleE();
		}
	}

	public static event ActionHandler onCorrectAnsweredE;
	public static void OnCorrectAnswered()
	{
		if (onCorrectAnsweredE != null)
		{
			onCorrectAnsweredE();
		}
	}

	public static event ActionHandler onCompletedPuzzleE;
	public static void OnCompletedPuzzle()
	{
		if (onCompletedPuzzleE != null)
		{
			onCompletedPuzzleE();
		}
	}

	public static event ActionHandler onGoToGameplayTutorialE;
	public static void OnGoToGameplayTutorial()
	{
		if (onGoToGameplayTutorialE != null)
		{
			onGoToGameplayTutorialE();
		}
	}

	public static event ActionHandler onGameplayTutorialCompletedE;
	public static void OnGameplayTutorialCompleted()
	{
		if (onGameplayTutorialCompletedE != null)
		{
			onGameplayTutorialCompletedE();
		}
	}

	public static event BoolHandler onShowTinionGameplayE;
	public static void OnShowTinionGameplay(bool value)
	{
		if (onShowTinionGameplayE != null)
		{
			onShowTinionGameplayE(value);
		}
	}

	public static event MainMenuShowedHandler onMainMenuShowedE;
	public static void OnMainMenuShowed(MainMenuState state)
	{
		if (onMainMenuShowedE != null)
		{
			onMainMenuShowedE(state);
		}
	}

	/// <summary>
	/// Listeners add themselves to onInitMainCategoryChildE; the raiser to call is
	/// OnInitMainCategoryChildCompleted.
	/// </summary>
	public static event MainCategoryChildHandler onInitMainCategoryChildE;
	public static void OnInitMainCategoryChildCompleted(List<UI_Item_MainCategory> items)
	{
		if (onInitMainCategoryChildE != null)
		{
			onInitMainCategoryChildE(items);
		}
	}

	public static event EventCategoryChildHandler onInitEventCategoryChildE;
	public static void OnInitEventCategoryChildCompleted(List<UI_Item_EventCategory> items)
	{
		if (onInitEventCategoryChildE != null)
		{
			onInitEventCategoryChildE(items);
		}
	}
}
