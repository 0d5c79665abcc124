using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Item_EventCategory : MonoBehaviour
{
    #region ATTRIBUTES
    private int index;

    public bool isUnlocked;
    private string headerURL;
    private bool isImageLoaded; //this flag will indicate whether image sprite is loaded or not.

    public GameObject ImageLoader;
    public UI2DSprite eventImageHeader;
    public Color color_disabled;
    public UILabel eventName;
    public UILabel eventDescription;
    public UILabel timer_day;
    public UILabel timer_hour;
    public UILabel timer_minutes;

    public UIButton thisButton;
    public GameObject iconLock;
    public UIPlayTween tweenEnterEventCategory;
    
    private Action<int> my_callback;

    public PuzzleCategoryModel event_category_data;

    private bool isTicking;
    public int remaining_day;
    public int remaining_hour;
    public int remaining_minutes;

    public DateTime puzzle_event_end_date;
    #endregion

    void Start()
    {
        isImageLoaded = false;
    }

    /// <summary>
    /// Sets the item.
    /// </summary>
    /// <param name="_index">Index.</param>
    /// <param name="category_data">Category_data.</param>
    /// <param name="_callback">Callback.</param>
    public void SetItem(int _index, PuzzleCategoryModel category_data, Action<int> _callback)
    {
        index = _index;
        my_callback = _callback;

        eventName.text = category_data.category_name;
        eventDescription.text = category_data.category_description;
        event_category_data = category_data;
        headerURL = category_data.sponsor_banner.url_header;

        // Unlock state comes only from the saved category id list.
        isUnlocked = GameController.Instance.player_progress.unlocked_category_id.Contains(category_data.category_id);
        if (isUnlocked)
        {
            iconLock.SetActive(false);
            eventImageHeader.color = Color.white;
        }
        else
        {
            iconLock.SetActive(true);
            eventImageHeader.color = color_disabled;
        }

        thisButton.onClick.Clear();
        thisButton.onClick.Add(new EventDelegate(OnItemClick));

        // -- if the sprite is not loaded , then it will execute this statement
        if (isImageLoaded == false)
        {
            ImageLoader.SetActive(true);
            // The loader stays visible if the load fails, since only a non-null result hides it.
            NGUI_SpriteLoader.Instance.LoadSprite(headerURL, OnGetSpriteComplete);
        }
        else
            ImageLoader.SetActive(false);
    }

    /// <summary>
    /// Raises the get sprite complete event.
    /// </summary>
    /// <param name="result">Result.</param>
    void OnGetSpriteComplete(Sprite result)
    {
        if (result != null)
        {
            ImageLoader.SetActive(false);
            eventImageHeader.gameObject.SetActive(true);
            eventImageHeader.sprite2D = result;
            isImageLoaded = true;
        }
        else
        {
            Debug.Log("Get Sprite Fail");
        }
    }
    
    /// <summary>
    /// Raises the item click event.
    /// </summary>
    void OnItemClick()
    {
        UI_Event.PlaySfx(SFXState.button_positive);
        if (!UI_Controller.Instance.isCanPressButton)
        {
            return;
        }

        if (my_callback != null) my_callback(index);
    }
    
    /// <summary>
    /// Shows the item as unlocked.
    /// </summary>
    public void UnlockItem()
    {
        isUnlocked = true;
        iconLock.SetActive(false);
        eventImageHeader.color = Color.white;
    }

    IEnumerator _watchVideo(Action callback)
    {
        yield return new WaitForSeconds(1);
        if (callback != null) callback();
    }

    public void ShowItem()
    {
        tweenEnterEventCategory.Play(true);

        isTicking = true;
        try
        {
            // A parse failure sets the end to now, so the countdown shows zero rather than
            // throwing. A time without a marker or offset is read as UTC, one with them is
            // converted to UTC, as it is compared with UtcNow.
            puzzle_event_end_date = DateTime.Parse(event_category_data.category_end_time, null, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal);
        }catch (Exception ex)
        {
            Debug.Log("ex " + ex);
            // The end date is compared with UtcNow, so category_end_time is read as a UTC time.
            puzzle_event_end_date = DateTime.UtcNow;
        }

        StartCoroutine(TickEventTimer());
    }

    public void HideItem()
    {
        tweenEnterEventCategory.Play(false);

        // Clearing the flag stops the timer coroutine after its current one second wait.
        isTicking = false;
    }

    IEnumerator TickEventTimer()
    {
        while (isTicking)
        {
            TimeSpan RemainingTime  = puzzle_event_end_date - DateTime.UtcNow;
            // TotalDays is truncated, e.g. 2 days 5 hours shows 2 days and 5 hours.
            remaining_day = (int)RemainingTime.TotalDays;
            remaining_hour = RemainingTime.Hours;
            remaining_minutes = RemainingTime.Minutes;
            
            // The "##" format prints zero as an empty string, so a zero unit shows blank.
            timer_day.text      = remaining_day.ToString("##");
            timer_hour.text     = remaining_hour.ToString("##");
            timer_minutes.text  = remaining_minutes.ToString("##");

            yield return new WaitForSeconds(1);
        }
    }
}
