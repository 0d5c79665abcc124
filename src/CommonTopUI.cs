/*
 * Top status bar that shows the key count, the hint count and the hint regeneration countdown,
 * with back, shop and settings buttons. While enabled it listens to UI_Event: status updates
 * refresh the labels, battery ticks rewrite the timer, and show-back events toggle the back
 * button. Button clicks are forwarded to UI_Event or UI_Controller.
 */
using UnityEngine;

public class CommonTopUI : MonoBehaviour 
{
	public UILabel currentKeys;
	public UILabel currentHint;
	public UILabel hintTimer;
	public UIButton BtnBack;
	public UIButton BtnShop;
	public UIButton BtnSettings;

	public int minutes;
	public int seconds;
	
	void OnEnable()
	{
		UI_Event.onBatteryTickE += OnBatteryTick;
		UI_Event.OnUpdateStatusBarE += UpdateStatusBar;
		UI_Event.OnShowBackButtonE += UI_Event_OnShowBackButtonE;
	}
	
	void OnDisable()
	{
		UI_Event.onBatteryTickE -= OnBatteryTick;
		UI_Event.OnUpdateStatusBarE -= UpdateStatusBar;
		UI_Event.OnShowBackButtonE -= UI_Event_OnShowBackButtonE;
	}
	
	void Start () 
	{	
		BtnBack.onClick.Add(new EventDelegate(OnBack));
		BtnShop.onClick.Add(new EventDelegate(OnShop));
		BtnSettings.onClick.Add(new EventDelegate(OnSettings));
		UpdateStatusBar();
	}

	private void OnBack()
	{
		UI_Event.OnButtonBack();
	}

	private void OnShop()
	{
		UI_Controller.Instance.OnShop();
	}

	private void OnSettings()
	{
		UI_Controller.Instance.OnSettings();
	}


	private void UI_Event_OnShowBackButtonE(bool state)
	{
		BtnBack.gameObject.SetActive(state);
	}

	/// <summary>
	/// Reads the counts from GameController's player progress; the timer label is visible only
	/// while isRegenHint is set.
	/// </summary>
	private void UpdateStatusBar()
	{
		currentKeys.text = GameController.Instance.player_progress.current_keys.ToString();
		currentHint.text = GameController.Instance.player_progress.current_hints + "/" + GameController.Instance.player_progress.max_hints;
		if(GameController.Instance.isRegenHint)
		{
			hintTimer.gameObject.SetActive(true);

		}
		else
		{
			hintTimer.gameObject.SetActive(false);

		}
	}
	/// <summary>
	/// tickCount is subtracted from HINT_REGEN_TIME in seconds, e.g. 120 - 45 = 75 gives minutes 1
	/// and seconds 15, shown as "01 : 15".
	/// </summary>
	private void OnBatteryTick(int tickCount)
	{
		int remainingTime = GameParam.HINT_REGEN_TIME - tickCount;
		minutes = remainingTime / 60;
		seconds = remainingTime % 60;
		
		string min = minutes.ToString("D2");
		string sec = seconds.ToString("D2");
		
		hintTimer.text = min + " : " + sec;
	}
}
