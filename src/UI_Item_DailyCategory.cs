/*
 * Shows one daily chapter row and its start date. SetItem stores the index, callback and lock
 * state. A click on a locked row runs a one-second coroutine, then shows the play button and marks
 * the row unlocked. A click on an unlocked row passes the stored index to the callback. Clicks do
 * nothing while UI_Controller's isCanPressButton is false.
 */
using UnityEngine;
using System.Collections;
using System;

public class UI_Item_DailyCategory : MonoBehaviour
{
    private int index;

    public UILabel chapterName;
    public UILabel dateLabel;

    public Color lockedColor;
    public Color unlockedColor;

    private bool isUnlocked;
    private Action<int> my_callback;

    public UIButton playButton;
    public UIButton downloadButtton;

    /// <summary>
    /// Sets item data.
    /// </summary>
    /// <param name="_index">Index.</param>
    /// <param name="_chapterName">Chapter name.</param>
    /// <param name="_unlocked">If set to <c>true</c> unlocked.</param>
    /// <param name="_dateStart">Date start.</param>
    /// <param name="_dateEnd">Date end.</param>
    /// <param name="_callback">Callback.</param>
    public void SetItem(int _index, string _chapterName, bool _unlocked, string _dateStart, string _dateEnd, Action<int> _callback)
    {
        index = _index;
        my_callback = _callback;
        isUnlocked = _unlocked;

        dateLabel.text = _dateStart;

        // Only the unlocked case changes the buttons, so a locked row keeps the button states it
        // already had.
        if (isUnlocked)
        {
            playButton.gameObject.SetActive(true);
            downloadButtton.gameObject.SetActive(false);
        }
        
    }

    /// <summary>
    /// Raises the item click event.
    /// </summary>
    void OnItemClick()
    {
        if (!UI_Controller.Instance.isCanPressButton)
        {
            return;
        }

        // A locked row never reaches the callback on this click; a later click after the unlock
        // finishes does.
        if (!isUnlocked)
        {
            UnlockCategory(() => 
            {
                Debug.Log("category Unlocked !");
                playButton.gameObject.SetActive(true);
                downloadButtton.gameObject.SetActive(false);

                // The flag flips only after the one-second wait, so a click within that second
                // starts another unlock run.
                isUnlocked = true;
            });
            return;
        }

        if (my_callback != null) my_callback(index);
    }

    /// <summary>
    /// Unlocks the category.
    /// </summary>
    /// <param name="callback">Callback.</param>
    void UnlockCategory(Action callback)
    {
        Debug.Log("Open Category.. open dialog pop up..");
        // The callback runs on a later frame, after the coroutine's wait.
        StartCoroutine(_watchVideo(callback));
    }

    IEnumerator _watchVideo(Action callback)
    {
        // WaitForSeconds counts scaled game time.
        yield return new WaitForSeconds(1);
        if (callback != null) callback();
    }

}
