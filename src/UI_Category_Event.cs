/*
 * Drives the event-category menu screen: it builds one list item per event category held by
 * PuzzleDatabase, handles taps and unlocking, and plays the screen's enter and exit tweens. Data
 * flows from FetchEventCategoryData or ShowView into GenerateList, which reuses or instantiates
 * items and wires each one to OnItemPress. The field selectedIndex is shared state: OnItemPress or
 * SelectRandomEvent set it, and the unlock pop-up's callback TryToUnlockEventCategory and
 * GoToLevelSelect read it later. isViewShowed makes ShowView rebuild the list only once until
 * HideView clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Category_Event : MonoBehaviour {
    public bool isViewShowed = false;
    public GameObject NoInternetInfo;
    public UIButton btnFetch;
    /// <summary>
    /// Set when a reload starts and cleared at the end of GenerateList on both its empty and
    /// non-empty paths, so repeated presses of btnFetch during a reload are ignored.
    /// </summary>
    private bool isFetchingData;

    public UIPlayTween _Tween_Enter_EventCategoryScreen;
    public UIPlayTween _Tween_Exit_EventCategoryScreen;

    public GameObject eventCategoryPrefab;
    public Transform parent;
    public UIGrid gridParent;

    public List<UI_Item_EventCategory> itemEventCategory;

    private List<PuzzleCategoryModel> eventPuzzle;

    /// <summary>
    /// Index into both eventPuzzle and itemEventCategory; the two lists are kept index-aligned by
    /// GenerateList.
    /// </summary>
    int selectedIndex = 0;

    #region BUILD AND VIEW UPDATE

    void OnEnable() {
        UI_Event.OnShowActiveEventE += SelectRandomEvent;
    }

    void OnDisable() {
        UI_Event.OnShowActiveEventE -= SelectRandomEvent;
    }

    void Start() {
        btnFetch.onClick.Add(new EventDelegate(FetchEventCategoryData));
    }

    void SelectRandomEvent() {
        // The int overload of Random.Range excludes the upper bound, so with 4 events the index is
        // 0 to 3.
        selectedIndex = Random.Range(0, eventPuzzle.Count);

        UI_Pop_PopDialog_Controller.Instance.SetCustomUnlockEventView(eventPuzzle[selectedIndex].sponsor_banner.url_header, eventPuzzle[selectedIndex].category_description);
        // The pop-up calls TryToUnlockEventCategory later, which reads the same selectedIndex
        // chosen here.
        UI_Pop_PopDialog_Controller.Instance.ShowPopUpDialog(POP_TYPE.UNLOCK_EVENT_CATEGORY, TryToUnlockEventCategory);
    }

    public void FetchEventCategoryData() {
        if (isFetchingData)
            return;

        UI_Event.PlaySfx(SFXState.button_positive_over);
        isFetchingData = true;

        PuzzleDatabase.Instance.ReloadEventKategoriData(OnFetchCompleted);
    }

    void OnFetchCompleted() {
        // GenerateList also clears isFetchingData, ending the guard set by FetchEventCategoryData.
        GenerateList();

        for (int i = 0; i < itemEventCategory.Count; i++) {
            itemEventCategory[i].ShowItem();
        }
    }

    public void GenerateList() {
        eventPuzzle = PuzzleDatabase.Instance.EventPuzzles;

        // With no events the info object is shown and the method returns before touching the
        // items, so they keep whatever data and visibility they had.
        if (eventPuzzle.Count <= 0) {
            NoInternetInfo.SetActive(true);
            isFetchingData = false;
            return;
        } else {
            NoInternetInfo.SetActive(false);
        }

        // More events than items: existing items are refilled and the rest created, e.g. 5 events
        // and 3 items edit items 0 to 2 and create items 3 and 4.
        if (eventPuzzle.Count > itemEventCategory.Count) {
            for (int i = 0; i < eventPuzzle.Count; i++) {
                if (itemEventCategory.Count <= i) {
                    GenerateNewItem(i, eventPuzzle[i]);
                } else {
                    EditData(i, eventPuzzle[i]);
                }
            }
        } else {
            Debug.Log("update Event");
            // Otherwise items past the event count are hidden, e.g. 2 events and 3 items show and
            // edit items 0 and 1 and hide item 2.
            for (int i = 0; i < itemEventCategory.Count; i++) {
                if (i < eventPuzzle.Count) {
                    itemEventCategory[i].gameObject.SetActive(true);
                    EditData(i, eventPuzzle[i]);
                } else {
                    itemEventCategory[i].gameObject.SetActive(false);
                }
            }
        }
        gridParent.enabled = true;
        gridParent.transform.localPosition = new Vector3(0, 35, 0);

        GameEvents.OnInitEventCategoryChildCompleted(itemEventCategory);
        isFetchingData = false;
    }

    private void EditData(int index, PuzzleCategoryModel data) {
        UI_Item_EventCategory editTarget = itemEventCategory[index];

        editTarget.SetItem(index, data, OnItemPress);
    }

    void GenerateNewItem(int index, PuzzleCategoryModel data) {
        var temp = Instantiate(eventCategoryPrefab);

        // The item is added before SetItem is called through the list; GenerateList only calls
        // this when i equals the list's current count, so itemEventCategory[index] is the new
        // item.
        itemEventCategory.Add(temp.GetComponent<UI_Item_EventCategory>());

        temp.transform.SetParent(parent);
        temp.transform.localPosition = Vector2.zero;
        temp.transform.localScale = Vector2.one;

        itemEventCategory[index].SetItem(index, data, OnItemPress);
    }

    void OnItemPress(int index) {
        selectedIndex = index;
        Debug.Log("UI_Category_Event onChildPress " + index + " , name " + eventPuzzle[index].category_id);
        // Locked items open the unlock pop-up; unlocked items go straight to level select.
        if (!itemEventCategory[index].isUnlocked) {
            UI_Pop_PopDialog_Controller.Instance.SetCustomUnlockEventView(eventPuzzle[selectedIndex].sponsor_banner.url_header, eventPuzzle[selectedIndex].category_description);
            UI_Pop_PopDialog_Controller.Instance.ShowPopUpDialog(POP_TYPE.UNLOCK_EVENT_CATEGORY, TryToUnlockEventCategory);
        } else {
            GoToLevelSelect();
        }
    }

    void TryToUnlockEventCategory() {
        // An unlock value containing "www" is opened as a link; unlocking and navigation happen
        // either way.
        if (eventPuzzle[selectedIndex].category_unlock.unlock_value.Contains("www"))
            Application.OpenURL(eventPuzzle[selectedIndex].category_unlock.unlock_value);

        UnlockSelectedEvent();
        GoToLevelSelect();
    }

    private void UnlockSelectedEvent() {
        itemEventCategory[selectedIndex].UnlockItem();

        // The id is added and progress saved only once, so unlocking an already-recorded category
        // does not save again.
        if (!GameController.Instance.player_progress.unlocked_category_id.Contains(eventPuzzle[selectedIndex].category_id)) {
            GameController.Instance.player_progress.unlocked_category_id.Add(eventPuzzle[selectedIndex].category_id);
            GameController.Instance.SavePlayerProgress();
        }
    }

    void GoToLevelSelect() {
        PuzzleDatabase.Instance.currentSelectedCategory = eventPuzzle[selectedIndex];
        UI_Controller.Instance.GoToView(MAIN_SCREEN_NAMES.LEVEL_SELECT);
    }

    #endregion

    #region ANIMATION

    public void ShowView(System.Action callback = null) {
        // When already shown only the back button is re-enabled; otherwise it stays disabled until
        // AnimatedChild has waited its 0.5 s.
        if (!isViewShowed) {
            UI_Controller.Instance.SettBackButtonState(false);
            _Tween_Enter_EventCategoryScreen.Play();
            StartCoroutine(AnimatedChild(callback));
        } else {
            UI_Controller.Instance.SettBackButtonState(true);
        }
    }

    public void HideView() {
        // Clearing the flag makes the next ShowView rebuild the list through AnimatedChild.
        isViewShowed = false;
        for (int i = 0; i < itemEventCategory.Count; i++) {
            itemEventCategory[i].gameObject.SetActive(false);
        }
        _Tween_Exit_EventCategoryScreen.Play();

        for (int i = 0; i < itemEventCategory.Count; i++) {
            itemEventCategory[i].HideItem();
        }
    }

    IEnumerator AnimatedChild(System.Action callback) {
        if (!isViewShowed) {
            GenerateList();
            for (int i = 0; i < itemEventCategory.Count; i++) {
                itemEventCategory[i].ShowItem();
            }
            isViewShowed = true;
        }
        yield return new WaitForSeconds(0.5f);
        UI_Controller.Instance.SettBackButtonState(true);
        if (callback != null)
            callback();
        GameEvents.OnMainMenuShowed(MainMenuState.EVENT_CATEGORY);
    }

    #endregion
}
