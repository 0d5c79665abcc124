/*
 * Builds one category tile on the main menu. SetItemData sets the title and part badge from the
 * description and decides the lock state from the saved unlocked ids or an unlock type of NONE.
 * When the tile is unlocked, it also computes the completion percent. UnlockItem records the
 * unlock, spends keys and saves once, then shows progress. The progress field drives
 * AnimateShowItem, which starts the dashed-line idle effect only for incomplete tiles, so animate
 * after setup.
 */
using UnityEngine;
using System;

public class UI_Item_MainCategory : MonoBehaviour
{
    private int item_index;
    public UIButton my_button;

    public UISprite category_icon_sprite;

    public GameObject category_icon;     // which the category icon actived when category unlocked item
    public GameObject category_lock;     // which the category lock actived when category is still locked
    public GameObject category_progress; // which the progress icon is actived when category is incomplete
    public GameObject category_complete; // which the category complete icon is actived when category is complete

    public GameObject category_parts;    // which the part amount shows next to category name
    public UILabel label_category_part;  // which the value of category part
    public UILabel category_name;
    public UILabel label_key_amount;
    public UILabel label_category_progress;
    
    private Action<int> my_callback;

    public UIPlayTween _Tween_Enter_CategoryItem;
    public UIPlayTween _Tween_Exit_CategoryItem;
    public UIPlayTween _Tween_Enter_RotateIdleDashedLineVFX;
    public UIPlayTween _Tween_Idle_RotateIdleDashedLineVFX;
    public UIPlayTween _Tween_Exit_RotateIdleDashedLineVFX;

    public bool isUnlocked = false;

    private PuzzleCategoryModel _category_data;

    private string errMsg;

    public float progress = 0;
    public void SetItemData(int id, PuzzleCategoryModel category_data, Action<int> button_callback)
    {
        item_index = id;
        _category_data = category_data;

        // The label shows the fixed key cost of unlocking.
        label_key_amount.text = GameParam.KEY_NEEDED_FOR_UNLOCK_CATEGORY + "";

        string title;
        // The description doubles as a part count. For example, "3" gives a "3" badge. "1" hides
        // the badge. "Special" fails to parse, so the title becomes the name plus " Special" and
        // the badge is hidden.
        if (string.IsNullOrEmpty(_category_data.category_description))
        {
            title = _category_data.category_name;
            category_parts.SetActive(false);
        }else{
            title = _category_data.category_name + "";

            int partAmount = 0;
            try
            {
                // Int32.Parse throws on non-numeric or out-of-range text; both cases fall into the
                // catch below.
                partAmount = Int32.Parse(_category_data.category_description);
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                partAmount = 0;

                title = title + " " + _category_data.category_description;
            }

            // A count of 0 or 1 hides the badge.
            if (partAmount > 1)
            {
                label_category_part.text = partAmount.ToString("#");
                category_parts.SetActive(true);
            }else{
                category_parts.SetActive(false);
            }
        }
        
        category_name.text = title;

        // Both icons are reset first, so a reused tile drops state from its previous category.
        category_progress.SetActive(false);
        category_complete.SetActive(false);
        
        // This sets isUnlocked, which the branch below reads.
        CheckUnlocked(category_data);
        
        if (isUnlocked)
        {
            CheckProgress();
        }else{
            category_progress.SetActive(false);
            category_complete.SetActive(false);  

            // Locked tiles hide the part badge even when the description gave a count above 1.
            category_parts.SetActive(false);
        }
        
        my_callback = button_callback;

        my_button.onClick.Clear();
        my_button.onClick.Add(new EventDelegate(OnItemClick));

        // A category named X needs a sprite named "category_X" in the atlas.
        category_icon_sprite.spriteName = "category_" + category_data.category_name;
    }
    
    void CheckUnlocked(PuzzleCategoryModel category_data)
    {
        // check does this category has been unlocked ???
        isUnlocked = false;
        // An id in the saved list marks the tile unlocked.
        if (GameController.Instance.player_progress.unlocked_category_id.Contains(category_data.category_id))
            isUnlocked = true;
       
        // check is this category has no limitation on unlock - if it's its mean it is unlocked from the beginning
        if (category_data.category_unlock.unlock_type == CATEGORY_UNLOCK_TYPE.NONE)
            isUnlocked = true;

        
        // Activate the Category Lock image when category is not unlocked || otherwise will be show the category Image
        if (!isUnlocked)
        {
            category_icon.SetActive(false);
            category_lock.SetActive(true);
        }else{
            category_icon.SetActive(true);
            category_lock.SetActive(false);
        }
    }

    void CheckProgress()
    {
        int completedLevel = 0;
        // Progress is looked up per puzzle index of this category through GameController.
        for (int i = 0; i < _category_data.category_puzzles.Count; i++)
        {
            var puzzle_progress = GameController.Instance.GetPuzzleProgress(_category_data, i);
            if (puzzle_progress.IsCompleted) completedLevel++;
        }

        // For example, 2 of 8 completed gives 25, shown as "25%". An empty list gives 0/0, which
        // is NaN; NaN fails the >= 100 test, so the in-progress icon shows.
        progress = (float)completedLevel / (float)_category_data.category_puzzles.Count * 100f;

        label_category_progress.text = progress.ToString("00") + "%";

        if (progress >= 100)
        {
            category_progress.SetActive(false);
            category_complete.SetActive(true);
        }else{
            category_progress.SetActive(true);
            category_complete.SetActive(false);
        }
    }
    
    public void UnlockItem()
    {
        // The guard stops a repeat unlock from spending keys or saving again.
        if (!GameController.Instance.player_progress.unlocked_category_id.Contains(_category_data.category_id))
        {
            GameController.Instance.player_progress.unlocked_category_id.Add(_category_data.category_id);
            // The negative amount deducts keys; this method does not check the balance.
            GameController.Instance.AddKeys(-GameParam.KEY_NEEDED_FOR_UNLOCK_CATEGORY);

            GameController.Instance.SavePlayerProgress();
        }

        isUnlocked = true;
        category_icon.SetActive(true);
        category_lock.SetActive(false);
        
        // Progress is refreshed so a later AnimateShowItem sees the new value.
        CheckProgress();
    }
   
    public void OnItemClick()
    {
        if (!UI_Controller.Instance.isCanPressButton)
        {
            return;
        }

        UI_Event.PlaySfx(SFXState.button_positive_over);

        if (my_callback != null) my_callback(item_index);
    }
    
    public void AnimateShowItem()
    {
		// The dashed line starts hidden, so a complete tile, which skips the tween below, keeps it
		// hidden.
		_Tween_Enter_RotateIdleDashedLineVFX.tweenTarget.SetActive(false);
		_Tween_Enter_CategoryItem.Play (true);
		if (progress < 100) {
			// Clearing keeps one handler across repeated shows; when the enter tween ends, the
			// idle rotation starts.
			_Tween_Enter_RotateIdleDashedLineVFX.onFinished.Clear ();
			_Tween_Enter_RotateIdleDashedLineVFX.onFinished.Add (new EventDelegate (() => {
				_Tween_Idle_RotateIdleDashedLineVFX.Play (true);
			}
			));
			_Tween_Enter_RotateIdleDashedLineVFX.Play (true);
		}
	}

    public void AnimateHideItem()
    {
        //don't play _Tween_Exit_RotateIdleDashedLineVFX backward, it need to be placed in different object
		_Tween_Exit_CategoryItem.Play (true);
    }
}
