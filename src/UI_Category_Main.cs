/*
 * Builds and shows the main-category list from PuzzleDatabase.MainPuzzles and handles unlocking a
 * category with keys. Start loads the data once into puzzle_data and creates or refills one item
 * per category; later GenerateList calls only reapply that same stored data to the existing items.
 * Taps go through onChildPress, which records currentIndex for the later UnlockCategory callback
 * from the key pop-up. ShowView runs AnimateChilds, which animates the items in only when
 * isViewShowed is false, and HideView resets that flag and stops the news scroll's auto-pan.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Category_Main : MonoBehaviour {
    
    private int currentIndex = 0;
    public bool isViewShowed = false;

    public GameObject ChildPrefab;
    public Transform ListParent;
    public UIGrid GridParent;
    public UIPanel scrollPanel;

    public CustomScrollView CustomNewsScroll;

    public List<UI_Item_MainCategory> ChildList;

    List<PuzzleCategoryModel> puzzle_data;

    

    #region BUILD AND VIEW UPDATE
    // Use this for initialization
    void Start() {
        InitializeList();
    }

    void InitializeList() {

        puzzle_data = PuzzleDatabase.Instance.MainPuzzles;
        Debug.Log("puzzle_data count " + puzzle_data.Count);

        isViewShowed = false;
        // Items already in ChildList are refilled and missing ones created in index order, so item
        // i always shows puzzle_data[i].
        for (int i = 0; i < puzzle_data.Count; i++) {
            if (ChildList.Count <= i) {
                GenerateNewItem(i, puzzle_data[i]);
            } else {
                EditData(i, puzzle_data[i]);
            }
        }

        GridParent.enabled = true;
        scrollPanel.ResetAnchors();
    }

    public void GenerateList() {
        isViewShowed = false;
        for (int i = 0; i < ChildList.Count; i++) {
            // EditData deactivates each item again, so after this loop every item is inactive,
            // with the data for indices within puzzle_data reapplied.
            if (i < puzzle_data.Count) {
                ChildList[i].gameObject.SetActive(true);
                EditData(i, puzzle_data[i]);
            } else {
                ChildList[i].gameObject.SetActive(false);
            }
        }
        GameEvents.OnInitMainCategoryChildCompleted(ChildList);
    }

    private void EditData(int main_index, PuzzleCategoryModel category_data) {
        UI_Item_MainCategory editTarget = ChildList[main_index];

        editTarget.SetItemData(main_index, category_data, onChildPress);
        editTarget.gameObject.SetActive(false);
    }

    void GenerateNewItem(int main_index, PuzzleCategoryModel category_data) {
        var temp = Instantiate(ChildPrefab);
        var data = temp.GetComponent<UI_Item_MainCategory>();

        data.SetItemData(main_index, category_data, onChildPress);
        temp.transform.SetParent(ListParent);
        temp.transform.localScale = Vector3.one;
        temp.transform.localPosition = Vector3.zero;

        ChildList.Add(data);
        data.gameObject.SetActive(false);
        // The name uses two-digit padding, e.g. index 3 gives "MainCategory_03".
        temp.name = "MainCategory_" + main_index.ToString("D2");
    }

    void onChildPress(int index) {
        // Presses are ignored while the UI controller blocks input.
        if (!UI_Controller.Instance.isCanPressButton)
            return;

        // Kept for UnlockCategory, which the pop-up calls after this method has returned.
        currentIndex = index;

        UI_Controller.Instance.SettBackButtonState(false);

        if (!ChildList[index].isUnlocked) {
            UI_Pop_PopDialog_Controller.Instance.ShowPopUpDialog(POP_TYPE.UNLOCK_CATEGORY_KEY, UnlockCategory, OnCancelUnlock, false);
        } else {
            PuzzleDatabase.Instance.currentSelectedCategory = puzzle_data[index];

            UI_Controller.Instance.GoToView(MAIN_SCREEN_NAMES.LEVEL_SELECT);
        }

    }

    void UnlockCategory() {
        // Unlocking needs at least GameParam.KEY_NEEDED_FOR_UNLOCK_CATEGORY keys; otherwise only a
        // shortage message dialog is shown.
        if (GameController.Instance.player_progress.current_keys >= GameParam.KEY_NEEDED_FOR_UNLOCK_CATEGORY) {
            UI_Pop_PopDialog_Controller.Instance.ShowUnlockedDialog();
            ChildList[currentIndex].UnlockItem();

            // Analytics payload: category id and name, current hint count and the number of
            // unlocked category ids.
            Dictionary<string, object> tempDict = new Dictionary<string, object>();
            tempDict.Add("categoryID", puzzle_data[currentIndex].category_id);
            tempDict.Add("categoryName", puzzle_data[currentIndex].category_name);
            tempDict.Add("currentHint", GameController.Instance.player_progress.current_hints);
            tempDict.Add("answeredCategory", GameController.Instance.player_progress.unlocked_category_id.Count);
            UI_Event.PushAnalytic(GAME_ANALYTIC.T07_UNLOCK_CATEGORY, tempDict);
        } else {
            UI_Pop_PopDialog_Controller.Instance.ShowOkDialog("Sayang sekali, Kunci kamu kurang", "Baiklah");
        }
    }

    void OnCancelUnlock() {
        UI_Pop_PopDialog_Controller.Instance.ForceHideDialog();
    }

    #endregion

    #region ANIMATION

    public void ShowView(System.Action callback = null) {
        UI_Controller.Instance.SettBackButtonState(false);
        // Unlike the event screen, the coroutine always starts; AnimateChilds itself skips the
        // item animation when the view is already shown.
        StartCoroutine(AnimateChilds(callback));
        CustomNewsScroll.SetAutoPan(true);
    }

    public void HideView() {
        isViewShowed = false;
        for (int i = 0; i < ChildList.Count; i++) {
            ChildList[i].gameObject.SetActive(false);
        }
        CustomNewsScroll.SetAutoPan(false);
    }

    IEnumerator AnimateChilds(System.Action callback) {
        if (!isViewShowed) {
            for (int i = 0; i < ChildList.Count; i++) {
                ChildList[i].AnimateShowItem();
            }
            isViewShowed = true;
        }
        // After 0.1 s the back button is re-enabled, the callback runs and the main-category menu
        // state is announced.
        yield return new WaitForSeconds(0.1f);
        UI_Controller.Instance.SettBackButtonState(true);
        if (callback != null)
            callback();

        GameEvents.OnMainMenuShowed(MainMenuState.MAIN_CATEGORY);
    }

    #endregion
}
