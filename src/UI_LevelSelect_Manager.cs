/*
 * Fills and animates the level-select list for PuzzleDatabase.Instance.currentSelectedCategory and
 * runs the review and interstitial prompts. GenerateList sets the header, gathers one progress
 * record per puzzle, refills or creates one item per level, applies lock and completion state,
 * then calls CheckAndAskReview. ShowView stores the callback and AnimateChilds reveals the items
 * one by one, calling it only when the reveal runs. The review dialogs chain through OnGood or
 * OnBad to a confirm or close handler, each saving or updating player progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_LevelSelect_Manager : MonoBehaviour {
    public bool isViewShowed = false;

    [Header("Header Items")]
    public UILabel category_title;
    public UILabel category_desc;
    public UILabel category_progression;
    public UISprite category_icon;
    public GameObject ImageLoader;
    public UI2DSprite image_download;
    

    [Header("List Generator")]
    public GameObject ChildPrefab;
    public Transform ListParent;
    public UIGrid GridParent;
    public UIScrollView ScrollView;
    public List<UI_Item_LevelSelector> ChildList;

    public List<PuzzleProgressModel> CategoryProgressList;

    System.Action showCallback;

    /// <summary>
    /// Counts list builds made without a review prompt; held only on this instance and not saved
    /// with player progress.
    /// </summary>
    int enterPuzzleCount;

    #region BUILD AND VIEW UPDATE

    public void GenerateList() {

        
        PuzzleCategoryModel puzzle_data = PuzzleDatabase.Instance.currentSelectedCategory;

        // Ids containing "MC" use the built-in icon sprite and a combined title; other ids show
        // the download image and description label instead.
        if (puzzle_data.category_id.Contains("MC")) {
            category_icon.gameObject.SetActive(true);
            ImageLoader.gameObject.SetActive(false);
            image_download.gameObject.SetActive(false);
            category_desc.gameObject.SetActive(false);

            category_title.text = puzzle_data.category_name + " " + puzzle_data.category_description;
            category_icon.spriteName = "category_" + puzzle_data.category_name;
        } else {
            category_icon.gameObject.SetActive(false);
            ImageLoader.gameObject.SetActive(true);
            image_download.gameObject.SetActive(true);
            category_desc.gameObject.SetActive(true);

            category_title.text = puzzle_data.category_name;
            category_desc.text = "99 Hari 99 Jam";
        }

        CategoryProgressList = new List<PuzzleProgressModel>();
        int total_complete_current_category = 0;
        for (int i = 0; i < puzzle_data.category_puzzles.Count; i++) {
            PuzzleProgressModel temp = GameController.Instance.GetPuzzleProgress(puzzle_data, i);
            if (temp.IsCompleted)
                total_complete_current_category++;

            CategoryProgressList.Add(temp);
        }

        // Example: 3 of 8 puzzles completed gives 37.5, which the "00" format rounds to "38%".
        float percentCompletedCategory_value = ((float)total_complete_current_category / (float)puzzle_data.category_puzzles.Count) * 100;
        category_progression.text = percentCompletedCategory_value.ToString("00") + "%";
        // "MC" categories keep the combined title set above.
        if (!puzzle_data.category_id.Contains("MC"))
            category_title.text = puzzle_data.category_name;

        // Existing items are reused; levels beyond ChildList.Count get a new item.
        for (int i = 0; i < ChildList.Count; i++) {
            if (i < CategoryProgressList.Count) {
                EditData(i);
            }
            // Every item, reused or not, starts inactive; AnimateChilds shows only the first
            // CategoryProgressList.Count items.
            ChildList[i].gameObject.SetActive(false);
        }
        // New items start at the current list size, so after both loops there is one item per
        // level.
        for (int i = ChildList.Count; i < CategoryProgressList.Count; i++) {
            GenerateNewItem(i);
        }

        RefreshLock();
        RefreshCompleted();

        // Scroll and grid positions are reset so each category opens at the top of its list.
        GridParent.transform.localPosition = new Vector3(0, 256, 0);
        ScrollView.transform.localPosition = new Vector3(0, 8, 0);

        CheckAndAskReview();
    }

    public void RefreshLock() {
        // Besides completed levels, the first three uncompleted levels are open. Example:
        // completed flags T, F, T, F, F, F unlock items 0 to 4 and lock item 5.
        int lockCounter = 3;

        for (int i = 0; i < ChildList.Count; i++) {
            if (ChildList[i].IsThisLevelCompleted) {
                ChildList[i].SetUnlocked(true);
            } else {
                if(lockCounter > 0) {
                    ChildList[i].SetUnlocked(true);
                    lockCounter--;
                } else {
                    ChildList[i].SetUnlocked(false);
                }
            }
        }
    }

    public void RefreshCompleted() {
        for (int i = 0; i < ChildList.Count; i++) {
            ChildList[i].SetCompleted();
        }
    }

    private void EditData(int index) {
        UI_Item_LevelSelector editTarget = ChildList[index];

        editTarget.SetItemData(index, CategoryProgressList[index], onChildPress);
    }

    void GenerateNewItem(int index) {
        var temp = Instantiate(ChildPrefab);
        var data = temp.GetComponent<UI_Item_LevelSelector>();

        data.SetItemData(index, CategoryProgressList[index], onChildPress);
        temp.transform.SetParent(ListParent);
        temp.transform.localScale = Vector3.one;
        temp.transform.localPosition = Vector3.zero;

        ChildList.Add(data);
        data.gameObject.SetActive(false);
    }

    void onChildPress(int index) {
        if (UI_Controller.Instance.isCanPressButton) {
            // The level index is the item's position, which matches the puzzle index in the
            // category.
            GameEvents.OnLevelSelected(PuzzleDatabase.Instance.currentSelectedCategory, index);
            UI_Controller.Instance.GoToGameView();
        }
    }

    #endregion

    #region ANIMATION

    public void ShowView(System.Action showCallback) {
        this.showCallback = showCallback;
        StartCoroutine(AnimateChilds());
    }

    /// <summary>
    /// Items appear one every 0.05 s; GenerateList has made an item for each level.
    /// </summary>
    IEnumerator AnimateChilds() {
        // When already shown the coroutine ends here and the stored callback is not invoked.
        if (isViewShowed) yield break;

        for (int i = 0; i < CategoryProgressList.Count; i++) {
            ChildList[i].ShowItem();
            yield return new WaitForSeconds(0.05f);
        }
        isViewShowed = true;

        if (showCallback != null)
            showCallback();
    }

    public void HideAllItem(System.Action callback) {
        isViewShowed = false;
        for (int i = 0; i < ChildList.Count; i++) {
            ChildList[i].gameObject.SetActive(false);
        }

        if (callback != null)
            callback();
    }

    #endregion

    #region Game Logic

    void CheckAndAskReview() {
        DebugLog("<color=magenta> CheckAndAskReview </color>");
        // A review prompt replaces the interstitial check for this build, so enterPuzzleCount is
        // not incremented then.
        if (GameController.Instance.player_progress.IsCanShowReview) {
            DebugLog("<color=magenta> Show Review </color>");
            UI_Pop_PopDialog_Controller.Instance.ShowPopUpDialog(POP_TYPE.REVIEW_ASK, OnGood, OnBad, false);
        } else {
            CheckInterstitial();
        }        
    }

    public void CheckInterstitial() {
        DebugLog("<color=magenta> CheckInterstitial  </color>");
        enterPuzzleCount++;

        // The ad shows on the first call after the count passes the threshold, e.g. with a
        // threshold of 3 the fourth call shows it and resets the count to 0.
        if (enterPuzzleCount > GameParam.PUZZLE_VIEWED_TO_SHOW_INTERSTITIAL) {
            enterPuzzleCount = 0;
            UI_Event.ShowIntersitialAds();
        }
    }

    void OnGood() {
        UI_Pop_PopDialog_Controller.Instance.ShowPopUpDialog(POP_TYPE.REVIEW_GOOD, OnConfirmReview_Good, OnCloseAllDialog, false);
        GameController.Instance.SavePlayerProgress();
    }

    void OnBad() {
        UI_Pop_PopDialog_Controller.Instance.ShowPopUpDialog(POP_TYPE.REVIEW_BAD, OnConfirmReview_Bad, OnCloseAllDialog, false);
        GameController.Instance.SavePlayerProgress();
    }

    void OnConfirmReview_Good() {
        DebugLog(" Redirect to google review");

        // Marks the review done on the player's progress before the store page opens.
        GameController.Instance.player_progress.ReviewCompleted();
        UI_Pop_PopDialog_Controller.Instance.ForceHideDialog();
        Application.OpenURL(GameParam.AppStoreLink);
    }

    void OnCloseAllDialog() {
        // Closing either follow-up dialog resets the completed-puzzle count without marking the
        // review done.
        GameController.Instance.player_progress.ResetTotalCompletedPuzzle();
        UI_Pop_PopDialog_Controller.Instance.ForceHideDialog();
    }

    void OnConfirmReview_Bad() {
        DebugLog(" Redirect to customer support");
        TTS_PlatformEvents.SendUserSupport();
        GameController.Instance.player_progress.ReviewCompleted();
        UI_Pop_PopDialog_Controller.Instance.ForceHideDialog();
    }

    /// <summary>
    /// The body is empty, so all messages passed here are discarded.
    /// </summary>
    void DebugLog(string msg) {
    }


    #endregion
}
