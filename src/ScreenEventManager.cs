/// <summary>
/// Static event hub of the older menu's windows and scene change; each raiser checks for null first.
/// </summary>
public class ScreenEventManager
{
	public delegate void ActionHandler();
	/// <summary>
	/// The level number reaches listeners unchanged.
	/// </summary>
	public delegate void LevelHandler(int level);
	public delegate void SceneHandler(SceneName scene);

	/// <summary>
	/// These are static, so listeners must remove themselves before they are destroyed or they keep
	/// being called.
	/// </summary>
	public static event ActionHandler onBackBtnPressedE;
	public static void OnBackBtnPressed()
	{
		// With no subscribers the event is null, and the raiser then does nothing instead of
		// throwing.
		if (onBackBtnPressedE != null)
		{
			onBackBtnPressedE();
		}
	}

	public static event ActionHandler onGoToCategoryE;
	public static void OnGoToCategory()
	{
		if (onGoToCategoryE != null)
		{
			onGoToCategoryE();
		}
	}

	public static event ActionHandler onSettingPressedE;
	public static void OnSettingPressed()
	{
		if (onSettingPressedE != null)
		{
			onSettingPressedE();
		}
	}

	public static event ActionHandler onShopE;
	public static void OnGoToShop()
	{
		if (onShopE != null)
		{
			onShopE();
		}
	}

	public static event ActionHandler onGoToDailyE;
	/// <summary>
	/// Listeners subscribe to onGoToDailyE; OnGoTODaily is the raiser.
	/// </summary>
	public static void OnGoTODaily()
	{
		if (onGoToDailyE != null)
		{
			onGoToDailyE();
		}
	}

	public static event ActionHandler onGoToSponsorE;
	public static void OnGoToSponsor()
	{
		if (onGoToSponsorE != null)
		{
			onGoToSponsorE();
		}
	}

	public static event ActionHandler onGoingToHomeE;
	public static void OnGoingToHome()
	{
		if (onGoingToHomeE != null)
		{
			onGoingToHomeE();
		}
	}

	public static event LevelHandler onGoToLevelScreenE;
	public static void OnGoToLevelScreen(int level)
	{
		if (onGoToLevelScreenE != null)
		{
			onGoToLevelScreenE(level);
		}
	}

	/// <summary>
	/// The SceneName enum currently has only GameplayScene, so listeners receive that value.
	/// </summary>
	public static event SceneHandler onChangedSceneE;
	public static void OnChangedScene(SceneName scene)
	{
		if (onChangedSceneE != null)
		{
			onChangedSceneE(scene);
		}
	}
}
