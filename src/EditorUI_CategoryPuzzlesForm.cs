/*
 * Shows and checks one puzzle's fields. UpdateFormView fills the inputs from a puzzle, and
 * CheckPuzzleSettings validates what the user typed before a puzzle is added. UpdateInfo shows a
 * coloured status message that is reset one second later. Choosing an unlock type fills the unlock
 * value with a default for that type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class EditorUI_CategoryPuzzlesForm : MonoBehaviour
{
    public Text txtInfo;
    public Text txtCurrentIndex;
    public InputField puzzle_questions;
    CATEGORY_UNLOCK_TYPE currentUnlockType;
    public EditorUI_ToggleTypes unlock_type;
    public InputField unlock_value;
    public InputField reward_hint;
    public InputField reward_keys;
    public InputField reward_custom;
    public InputField puzzle_answers;
    public InputField input_placedWordTarget;



    // Start is called before the first frame update
    void Start()
    {
        // The toggle lists one name per enum value, cast from 0 upward, so toggle index i is the
        // enum value i for both SetToggle and typeIndex.
        List<string> typenames = new List<string>();
        int count = Enum.GetValues(typeof(CATEGORY_UNLOCK_TYPE)).Length;
        for (int i = 0; i < count; i++)
        {
            typenames.Add(((CATEGORY_UNLOCK_TYPE)i).ToString());
        }

        reward_keys.text = "1";
        unlock_type.InitializeToggle(typenames, OnChanges_UnlockType);
    }

    public void UpdateFormView(int currentIndex, PuzzleModel puzzle_data)
    {
        // Shown as 1-based: index 0 displays "1".
        txtCurrentIndex.text = (currentIndex + 1).ToString();
        puzzle_questions.text = puzzle_data.puzzle_questions;
        unlock_type.SetToggle((int)puzzle_data.puzzle_unlock.unlock_type);
        unlock_value.text = puzzle_data.puzzle_unlock.unlock_value;
        reward_hint.text = puzzle_data.puzzle_completed_reward.hint.ToString();
        reward_keys.text = puzzle_data.puzzle_completed_reward.keys.ToString();
        reward_custom.text = puzzle_data.puzzle_completed_reward.customReward;

        // The level passed is the puzzle's 1-based position in the category.
        input_placedWordTarget.text = GameParam.GetWordLimitOnLevel(currentIndex + 1).ToString();

        // Joins the words with commas and no trailing comma, then upper-cases the result: words
        // "cat" and "dog" show as "CAT,DOG".
        string ansString = string.Empty;
        for (int i = 0; i < puzzle_data.puzzle_words.Count; i++)
        {
            if(i >= puzzle_data.puzzle_words.Count - 1)
            {
                ansString += puzzle_data.puzzle_words[i].word;
            }
            else
            {
                ansString += puzzle_data.puzzle_words[i].word + ",";
            }
        }
        puzzle_answers.text = ansString.ToUpper();
    }

    void OnChanges_UnlockType()
    {
        currentUnlockType = (CATEGORY_UNLOCK_TYPE)unlock_type.typeIndex;

        // A type with no case below leaves unlock_value unchanged.
        switch (currentUnlockType)
        {
            case CATEGORY_UNLOCK_TYPE.NONE:
                unlock_value.text = string.Empty;
                break;

            case CATEGORY_UNLOCK_TYPE.GAME_KEY:
                unlock_value.text = "1";
                break;
            case CATEGORY_UNLOCK_TYPE.FOL_IG:
                unlock_value.text = "Default IG Link";
                break;
            case CATEGORY_UNLOCK_TYPE.LIKE_FB:
                unlock_value.text = "Default FB Link";
                break;
            case CATEGORY_UNLOCK_TYPE.FOL_TW:
                unlock_value.text = "Default TW Link";
                break;
            case CATEGORY_UNLOCK_TYPE.OPEN_LINK:
                unlock_value.text = string.Empty;
                break;
            case CATEGORY_UNLOCK_TYPE.INSTALL_APPS:
                unlock_value.text = string.Empty;
                break;

        }
    }


    /// <summary>
    /// Checks run in order and stop at the first failure, whose message is shown. An unlock value
    /// is only required when the type is not NONE.
    /// </summary>
    public bool CheckPuzzleSettings()
    {
        bool res = false;

        if(string.IsNullOrEmpty(puzzle_questions.text))
        {
            UpdateInfo("puzzle_questions is empty", "yellow");
            return res;
        }

        currentUnlockType = (CATEGORY_UNLOCK_TYPE)unlock_type.typeIndex;
        if (currentUnlockType != CATEGORY_UNLOCK_TYPE.NONE)
        {
            if (string.IsNullOrEmpty(unlock_value.text))
            {
                UpdateInfo("unlock_value is empty", "yellow");
                return res;
            }
        }

        if (string.IsNullOrEmpty(reward_keys.text))
        {
            UpdateInfo("keys reward is empty", "yellow");
            return res;
        }

        // The split happens first, but empty text is rejected before ansList is used.
        string[] ansList = puzzle_answers.text.Split(',');
        if (string.IsNullOrEmpty(puzzle_answers.text))
        {
            UpdateInfo("puzzle_answers is empty", "yellow");
            return res;
        }

        // At least five comma-separated entries are needed, and each must be non-empty. "A,B,,C,D"
        // fails at index 2, and a trailing comma as in "A,B,C,D,E," fails at index 5. Spaces count
        // as content.
        if (ansList.Length < 5)
        {
            UpdateInfo("add at least 5 word", "yellow");
            return res;
        }
        else
        {
            for (int i = 0; i < ansList.Length; i++)
            {
                if (string.IsNullOrEmpty(ansList[i]))
                {
                    UpdateInfo("puzzle_words at index " + i + " is empty string", "yellow");
                    return res;
                }
            }
        }


        res = true;
        return res;
    }


    public void UpdateInfo(string msg, string color)
    {
        txtInfo.text = "<color=" + color + ">" + msg + "</color>";
        // Each call schedules its own reset after one second.
        Invoke("ResetInfo", 1);
    }

    void ResetInfo()
    {
        txtInfo.text = "<color=white> INFORMATION CENTER </color>";
    }
}
