/*
 * Draws one calendar day cell. SetDate stores the day, index, unlock flag and callback, then
 * rebinds the button and recolours the cell. UpdateColor also runs on enable and on each
 * theme-change event; the cell is subscribed to that event only while enabled. A day already saved
 * in player progress is unlocked during setup, and UnlockThisDate writes the date back to
 * progress. A click plays a sound and passes the index to the callback if UI_Controller allows
 * presses.
 */
using UnityEngine;
using System;

public class UI_Item_Date : MonoBehaviour
{
    private Action<int> my_callback;
    private int index;
    public DateTime date;
    public bool isUnlocked;
    public string dailyCategoryName;

    public UIButton dateButton;

    public UISprite dateBackground;
    public UILabel labelDate;
    public Color _available;
    public Color _unavailable;
	public Color color_sunday; 
	public Color color_daily_dark;
	public Color color_daily_light;

	void OnEnable(){
		UpdateColor ();
		UI_Event.OnChangeColorThemeE += UpdateColor;
	}

	void OnDisable(){
		UI_Event.OnChangeColorThemeE -= UpdateColor;
	}

    public void SetDate(int _index, DateTime _date, bool _isUnlocked, Action<int> _callback)
    {
        index = _index;
        date = _date;
        my_callback = _callback;
        isUnlocked = _isUnlocked;

        // Clearing first keeps one handler when a cell is set up again.
        dateButton.onClick.Clear();
        dateButton.onClick.Add(new EventDelegate(OnItemClick));

		// UpdateColor hides the background for out-of-range days, so a reused cell has it switched
		// back on here first.
		dateBackground.gameObject.SetActive (true);

		UpdateColor ();

        // The saved key is date.ToString(), as in UnlockThisDate, so both must keep the same
        // format.
        if (GameController.Instance.player_progress.CheckThisDailyDate(date.ToString()))
        {
            UnlockThisDate();
        }
    }

	void UpdateColor(){
		// Order of checks: an unlocked day not in the future gets the available colour. A future
		// day, or one before RELEASE_DATE, is hidden. Any other day gets the unavailable colour.
		// For example, an unlocked yesterday is available, and a locked tomorrow is hidden.
		if (isUnlocked && date <= DateTime.Today) {
			this.dateBackground.color = _available;
		} else if (date > DateTime.Today || date < DateTime.Parse (GameParam.RELEASE_DATE)) {
			this.dateBackground.gameObject.SetActive (false);
		} else {
			this.dateBackground.color = _unavailable;
		}
		// sunday color is indicated by number 0,7,14 ;; e.g --> 12/01/2015 / 12/08/2015 /19/08/2015
		if (index % 7 == 0) {
			labelDate.color = color_sunday;
		} else {
			if (GameController.Instance.player_settings.isLightTheme) {
				labelDate.color = color_daily_light;
			} else {
				labelDate.color = color_daily_dark;
			}
		}
	}

    public void UnlockThisDate()
    {
        isUnlocked = true;
        this.dateBackground.color = _available;
        GameController.Instance.player_progress.SaveDownloadedDailyDate(date.ToString());
    }

    void OnItemClick()
    {
        // The sound plays before the press check, so it plays even when the press is blocked.
        UI_Event.PlaySfx(SFXState.button_positive);
        if (!UI_Controller.Instance.isCanPressButton)
        {
            return;
        }

        if (my_callback != null) my_callback(index);
    }
}
