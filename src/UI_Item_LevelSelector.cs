/*
 * Shows one level row in a level list. SetItemData fills the name and progress text, caches
 * components and binds the button. It also fetches the stored progress for this index in the
 * currently selected category. SetUnlocked and then SetCompleted choose which icon shows, and
 * SetCompleted needs that stored progress. A click reaches the callback only when the row is
 * unlocked.
 */
using UnityEngine;
using System;

public class UI_Item_LevelSelector : MonoBehaviour
{
    public int my_index;

    public UISprite _liner; 
    public UILabel label_level_name;
    public UILabel label_level_progress;

    public UnityEngine.GameObject icon_locked;
    public UnityEngine.GameObject icon_play;
    public UnityEngine.GameObject icon_Completed;

    public bool isUnLocked;
    
    public UIButton myButton;
    public UIPlayTween _Tween_Enter_Level;

    private Action<int> my_callback;
    private UIWidget myWidget;
    private BoxCollider2D myCollider;
    
    public PuzzleProgressModel thisLevelProgress;
    public void SetItemData(int index, PuzzleProgressModel PuzzleProgress, Action<int> btn_callback)
    {
        my_index = index;
        label_level_name.text = PuzzleProgress.puzzleData.puzzle_questions;

        // Components are fetched once and reused when the row is set up again.
        if (!myWidget) myWidget = GetComponent<UIWidget>();
        if (!myCollider) myCollider = GetComponent<BoxCollider2D>();

        // Completion is read from this stored progress, while the label below uses the
        // PuzzleProgress argument.
        thisLevelProgress = GameController.Instance.GetPuzzleProgress(PuzzleDatabase.Instance.currentSelectedCategory , my_index);
        label_level_progress.text = PuzzleProgress.GetProgress() + "/" + PuzzleProgress.GetTotalPuzzle();

        my_callback = btn_callback;
        // Clearing first keeps one handler when the row is set up again.
        myButton.onClick.Clear();

        myButton.onClick.Add(new EventDelegate(OnButtonClick));
    }

    public void SetUnlocked(bool val)
    {
        isUnLocked = val;

        if (val)
        {
            icon_locked.SetActive(false);
            icon_play.SetActive(true);
        }else{
            icon_locked.SetActive(true);
            icon_play.SetActive(false);
        }
    }

    /// <summary>
    /// A completed level hides both the lock and play icons. An incomplete one keeps whatever
    /// SetUnlocked chose, so call SetCompleted after SetUnlocked.
    /// </summary>
    public void SetCompleted()
    {
        icon_Completed.SetActive(false);
        if(IsThisLevelCompleted)
        {
            icon_Completed.SetActive(true);
            icon_locked.SetActive(false);
            icon_play.SetActive(false);
        }
    }

    public bool IsThisLevelCompleted
    {
        get
        {
            // Throws if thisLevelProgress is null, for example before SetItemData has run.
            return thisLevelProgress.IsCompleted;
        }
    }

    void OnButtonClick()
    {

        // A locked row still gives sound feedback but does not call back.
        if (isUnLocked)
        {
            UI_Event.PlaySfx(SFXState.button_positive_over);
            if (my_callback != null) my_callback(my_index);
        }else{
            UI_Event.PlaySfx(SFXState.button_positive);
        }
    }
    
    public void ShowItem()
    {
        _Tween_Enter_Level.Play(true);
    }

    public void HideItem()
    {
        _Tween_Enter_Level.Play(false);
    }
    
}
