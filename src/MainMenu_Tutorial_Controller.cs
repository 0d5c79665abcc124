/*
 * Runs a one-time guided walkthrough over the main menu for the daily, main and event category
 * screens. When the menu-shown event arrives, IsTutorialCompleted reads the player's saved flag
 * for that state and picks the matching walkthrough callback. If that walkthrough is unfinished,
 * the overlay opens, the back button is disabled and the black screen fades in; when the fade
 * ends, the chosen walkthrough runs. Each walkthrough aims the pointer at a highlight button and
 * shows a dialog. Clicking the last highlight fades the screen out, sets the flag, logs analytics
 * and saves progress. The category item lists come from init events and must arrive before the
 * main and event walkthroughs run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;
public class MainMenu_Tutorial_Controller : MonoBehaviour
{
    /// <summary>
    /// Each value is an index into textDialog, so the enum order and the array order must stay in
    /// step.
    /// </summary>
    private enum DIALOG {
		MAIN,
        DAILY_1,
        DAILY_2,
        EVENT_1,
		EVENT_2
	}

    public GameObject mainMenuTutorial;

    public PointerController pointer;
    public TutorialDialogController tutorialDialog;
    public TweenAlpha blackScreen;

    public UIButton dailyHeader;
    public UIButton dailyDate;
    
    public UIButton mainCategoryIcon;
    public UIButton specialIcon;
    public UIButton eventCategoryItem;

    public List<UILabel> DayLabels;

    public UILabel month;
    public UILabel headerDate;
    public UILabel categoryName;
    public UILabel eventCategoryName;

    private MainMenuState curTutorial;
    
    private List<UI_Item_MainCategory> mainCategoryItems;
    private List<UI_Item_EventCategory> eventCategoryItems;

    private Transform todayLabel;

    private string[] textDialog = {
        "Gunakan kunci untuk membuka kategori-kategori baru!",
        "Mainkan teka teki terbaru hari ini disini!",
        "Kamu juga bisa mainkan tebakan-tebakan sebelumnya!",
        "Mainkan mode SPESIAL, dapatkan hadiah menarik!",
        "Buka dan mainkan kategori special, waktu terbatas loh!"
    };

    /// <summary>
    /// Set by IsTutorialCompleted and invoked by OnShowCallback once the black screen has finished
    /// fading in.
    /// </summary>
    private Action showCallback;

    /// <summary>
    /// Kept so that PlayAndOpenCategory unlocks the same category the main walkthrough pointed at.
    /// </summary>
    private UI_Item_MainCategory LockedItem;

    /// <summary>
    /// Returns the first event category item. Its only callers run after SpecialTutorial_Event has
    /// checked that the list is non-null and non-empty.
    /// </summary>
    private UI_Item_EventCategory GetEventItem()
    {
        if (eventCategoryItems != null)
        {
            return eventCategoryItems [0];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Each subscription here has a matching removal in OnDisable, so a disabled controller
    /// receives no menu or anchoring events.
    /// </summary>
    private void OnEnable()
    {
        GameEvents.onMainMenuShowedE += GameEvents_onMainMenuShowedE;     
        GameEvents.onInitEventCategoryChildE += GameEvents_onInitEventCategoryChildE;
        GameEvents.onInitMainCategoryChildE += GameEvents_onInitMainCategoryChildE;
        UI_Event.OnScreenAnchoredE += UI_Event_OnScreenAnchoredE;
    }

    private void OnDisable()
    {
        GameEvents.onMainMenuShowedE -= GameEvents_onMainMenuShowedE;     
        GameEvents.onInitEventCategoryChildE -= GameEvents_onInitEventCategoryChildE;
        GameEvents.onInitMainCategoryChildE -= GameEvents_onInitMainCategoryChildE;
        UI_Event.OnScreenAnchoredE -= UI_Event_OnScreenAnchoredE;
    }

    /// <summary>
    /// Raised after screen anchoring completes, which hides the overlay before any walkthrough has
    /// started.
    /// </summary>
    void UI_Event_OnScreenAnchoredE()
    {
        mainMenuTutorial.SetActive(false);
    }

    /// <summary>
    /// Stores the main category items that GetLockedItem later scans for a locked entry.
    /// </summary>
    void GameEvents_onInitMainCategoryChildE (List<UI_Item_MainCategory> items)
    {
        mainCategoryItems = items;
    }

    /// <summary>
    /// Stores the event category items that SpecialTutorial_Event reads; a null or empty list makes
    /// the event walkthrough end after its first click.
    /// </summary>
    void GameEvents_onInitEventCategoryChildE (List<UI_Item_EventCategory> items)
    {
        Debug.LogWarning("GameEvents_onInitEventCategoryChildE");
        eventCategoryItems = items;
    }

    void GameEvents_onMainMenuShowedE (MainMenuState state)
    {
        // For a completed walkthrough nothing is shown, and the callback chosen as a side effect
        // is never run.
        if (IsTutorialCompleted(state))
        {
            return;
        }

        UI_Controller.Instance.SettBackButtonState(false);
        mainMenuTutorial.SetActive(true);
        ShowBlackScreen();
        // Recorded so that OnCompleteTutorial, which runs after the fade-out, knows which flag to
        // set.
        curTutorial = state;
    }

    /// <summary>
    /// Also sets showCallback as a side effect. Any state other than the three category screens
    /// counts as complete and clears the callback.
    /// </summary>
    private bool IsTutorialCompleted(MainMenuState state)
    {
        bool complete = true;
        switch (state)
        {
        case MainMenuState.DAILY_CATEGORY :
            showCallback = DailyTutorial;
            complete = GameController.Instance.player_progress.IS_DAILY_CATEGORY_TUTORIAL_COMPLETED;
            break;
        case MainMenuState.MAIN_CATEGORY :
            showCallback = MainTutorial;
            complete = GameController.Instance.player_progress.IS_MAIN_CATEGORY_TUTORIAL_COMPLETED;
            break;
        case MainMenuState.EVENT_CATEGORY :
            showCallback = SpecialTutorial;
            complete = GameController.Instance.player_progress.IS_SPECIAL_CATEGORY_TUTORIAL_COMPLETED;
            break;
        default :
            complete = true;
            showCallback = null;
            break;
        }
        return complete;
    }

    private void ShowBlackScreen()
    {
        // The tween's onFinished list is shared with HideBlackScreen, so it is cleared to stop the
        // previous hide handler from firing on this fade-in.
        blackScreen.onFinished.Clear();
        blackScreen.onFinished.Add(new EventDelegate(new EventDelegate.Callback(delegate {
            OnShowCallback();
        })));
        blackScreen.Play(true);
    }

    private void OnShowCallback()
    {
        if (showCallback != null)
        {
            showCallback();
        }
    }

    /// <summary>
    /// Hides the pointer and dialog at once; the rest of the teardown waits for the reverse fade to
    /// finish.
    /// </summary>
    private void HideBlackScreen(GameObject hideObj)
    {
        UI_Controller.Instance.SettBackButtonState(false);
        blackScreen.onFinished.Clear();
        blackScreen.onFinished.Add(new EventDelegate(new EventDelegate.Callback(delegate {
            OnHideCallback(hideObj);
        })));

        pointer.Hide();
        tutorialDialog.HideDialog();
        blackScreen.Play(false);
    }

    /// <summary>
    /// Re-enables the back button, hides the clicked highlight and the overlay, then records
    /// completion.
    /// </summary>
    private void OnHideCallback(GameObject hideObj)
    {
        UI_Controller.Instance.SettBackButtonState(true);
        hideObj.SetActive(false);
        mainMenuTutorial.SetActive(false);
        OnCompleteTutorial(curTutorial);
    }

    private void MainTutorial()
    {
        // Refills the hint points to the default maximum at the start of the main walkthrough.
        GameController.Instance.player_progress.current_hints = GameParam.DEFAULT_MAX_HINT_POINTS;

        LockedItem = GetLockedItem();
        // Moves the highlight icon on top of the first locked category so the click lands visually
        // on that item.
        NGUIMath.OverlayPosition(mainCategoryIcon.transform, LockedItem.gameObject.transform);
        mainCategoryIcon.onClick.Clear();
        // On click, the unlock-key popup opens with PlayAndOpenCategory as its confirm action, and
        // the screen fades out at the same time.
        mainCategoryIcon.onClick.Add(new EventDelegate(new EventDelegate.Callback(delegate {
            mainCategoryIcon.gameObject.SetActive(false);
            UI_Pop_PopDialog_Controller.Instance.ShowPopUpDialog(POP_TYPE.UNLOCK_CATEGORY_KEY, PlayAndOpenCategory, null);
            HideBlackScreen(mainCategoryIcon.gameObject);
        })));
        pointer.PointTo(mainCategoryIcon.transform);

        categoryName.text = LockedItem.category_name.text;
        mainCategoryIcon.gameObject.SetActive(true);
        tutorialDialog.ShowDialog(textDialog[((int)DIALOG.MAIN)], 100f);
    }

    /// <summary>
    /// Scans in list order and returns the first item whose isUnlocked is false, or null when every
    /// item is unlocked.
    /// </summary>
    private UI_Item_MainCategory GetLockedItem()
    {
        Debug.Log("mainCategoryItems count  "+mainCategoryItems.Count);
        Debug.Log("MainPuzzles count  "+PuzzleDatabase.Instance.MainPuzzles.Count);
        for (int i = 0; i < mainCategoryItems.Count; i++)
        {
            if (!mainCategoryItems[i].isUnlocked)
            {
                return mainCategoryItems [i];
            }
        }
        return null;
    }

    private void PlayAndOpenCategory()
    {
        UI_Pop_PopDialog_Controller.Instance.ShowUnlockedDialog();
        LockedItem.UnlockItem();
    }

    /// <summary>
    /// This is the first of two steps: clicking the header advances to DailyTutorial_Date, and
    /// clicking the date there ends the walkthrough.
    /// </summary>
    private void DailyTutorial()
    {
        // The calendar is filled first so that todayLabel exists before the second step points at
        // it.
        CreateCalendar();
        dailyHeader.onClick.Clear();
        dailyHeader.onClick.Add(new EventDelegate(new EventDelegate.Callback(DailyTutorial_Date)));
        dailyHeader.gameObject.SetActive(true);
        pointer.PointTo(dailyHeader.transform);
        tutorialDialog.ShowDialog(textDialog[((int)DIALOG.DAILY_1)], 100f);
    }

    private void DailyTutorial_Date()
    {
        dailyHeader.gameObject.SetActive(false);
        dailyDate.onClick.Clear();
        dailyDate.onClick.Add(new EventDelegate(new EventDelegate.Callback(delegate {
            HideBlackScreen(dailyDate.gameObject);
        })));
        dailyDate.gameObject.SetActive(true);
        pointer.PointTo(todayLabel);
        tutorialDialog.ShowDialog(textDialog[((int)DIALOG.DAILY_2)], 300f);
     }

    /// <summary>
    /// Fills DayLabels for the current month, starting at the column given by GetDays for the first
    /// weekday. For example, if the 1st falls on a Wednesday, the index starts at 3, so day 1 goes
    /// to DayLabels[3] and day 2 to DayLabels[4]. A 31-day month starting on a Sunday writes up to
    /// index 37, so the list must have at least 38 labels.
    /// </summary>
    private void CreateCalendar()
    {
        int year = DateTime.Now.Year;
        int month = DateTime.Now.Month;
        DateTime dt = new DateTime(year, month, 1);

        int index = GetDays(dt.DayOfWeek);

        this.month.text = DateTime.Now.ToString("MMMM");

        while (dt.Month == month)
        {
            DayLabels [index].text = dt.Day.ToString();

            // Remembers the label for today's date so the daily walkthrough's second step can
            // point at it.
            if (dt.Day == DateTime.Now.Day)
            {
                todayLabel = DayLabels [index].transform;
            }

            dt = dt.AddDays(1);
            index++;
        }
    }

    /// <summary>
    /// Maps the weekday to a column from 1 (Monday) to 7 (Sunday).
    /// </summary>
    private int GetDays(DayOfWeek day)
    {
        switch(day){
        case DayOfWeek.Monday:
            return 1;
        case DayOfWeek.Tuesday:
            return 2;
        case DayOfWeek.Wednesday:
            return 3;
        case DayOfWeek.Thursday:
            return 4;
        case DayOfWeek.Friday:
            return 5;
        case DayOfWeek.Saturday:
            return 6;
        case DayOfWeek.Sunday:
            return 7;
        default:
            throw new Exception("Unexpected DayOfWeek: " + day);
        }
    }

    /// <summary>
    /// Clicking the special icon advances to SpecialTutorial_Event.
    /// </summary>
    private void SpecialTutorial()
    {
        specialIcon.onClick.Clear();
        specialIcon.onClick.Add(new EventDelegate(new EventDelegate.Callback(SpecialTutorial_Event)));
        specialIcon.gameObject.SetActive(true);
        pointer.PointTo(specialIcon.transform);
        tutorialDialog.ShowDialog(textDialog[((int)DIALOG.EVENT_1)], 100f);
    }

    private void SpecialTutorial_Event()
    {
        // If no event items have been reported, the walkthrough ends on this click instead of
        // showing the second step.
        if (eventCategoryItems == null)
        {
            HideBlackScreen(specialIcon.gameObject);
            return;
        }

        if (eventCategoryItems.Count <=0)
        {
            HideBlackScreen(specialIcon.gameObject);
            return;
        }

        specialIcon.gameObject.SetActive(false);
        eventCategoryName.text = GetEventItem().eventName.text;
        // Places the highlight over the first event category item and labels it with that item's
        // name.
        NGUIMath.OverlayPosition(eventCategoryItem.transform, GetEventItem().transform);
        eventCategoryItem.onClick.Clear();
        eventCategoryItem.onClick.Add(new EventDelegate(new EventDelegate.Callback(delegate {
            HideBlackScreen(eventCategoryItem.gameObject);
        })));
        eventCategoryItem.gameObject.SetActive(true);
        pointer.PointTo(eventCategoryItem.transform);
        tutorialDialog.ShowDialog(textDialog[((int)DIALOG.EVENT_2)], -300f);
    }

    /// <summary>
    /// Sets the completion flag for the given state, pushes a tutorial-step analytic containing the
    /// state name, then finishes after a delay.
    /// </summary>
    private void OnCompleteTutorial(MainMenuState state)
    {
        switch(state){
        case MainMenuState.DAILY_CATEGORY :
            GameController.Instance.player_progress.IS_DAILY_CATEGORY_TUTORIAL_COMPLETED = true;
            break;
        case MainMenuState.MAIN_CATEGORY :
            GameController.Instance.player_progress.IS_MAIN_CATEGORY_TUTORIAL_COMPLETED = true;
            break;
        case MainMenuState.EVENT_CATEGORY :
            GameController.Instance.player_progress.IS_SPECIAL_CATEGORY_TUTORIAL_COMPLETED = true;
            break;
        }

        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("state",state.ToString());
        UI_Event.PushAnalytic(GAME_ANALYTIC.T08_TUTORIAL_STEP, data);

        StartCoroutine(FinishTutorial());
    }

    /// <summary>
    /// Waits half a second, closes the overlay, restores the back button and persists the updated
    /// progress flags.
    /// </summary>
    private IEnumerator FinishTutorial()
    {
        yield return new WaitForSeconds(0.5f);
        mainMenuTutorial.SetActive(false);
        UI_Controller.Instance.SettBackButtonState(true);

        GameController.Instance.SavePlayerProgress();
    }
}
