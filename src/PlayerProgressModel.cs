/*
 * Holds a player's saved progress and persists it as one JSON string under
 * GameParam.key_player_progress_data through MemoryCard. That progress covers keys, hints,
 * completed puzzle count, unlocked categories and daily dates, and purchase, review and tutorial
 * flags. LoadData must run first: it copies a saved copy field by field or falls back to
 * InitDefaultValues. AddHints, AddKeys, AddCompletedPuzzle and ReviewCompleted save at once, while
 * RegenHint and ResetTotalCompletedPuzzle change only memory and rely on a later SaveData.
 * SaveData stamps LastQuitTime, which LAST_QUIT_TIME parses back.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PlayerProgressModel
{
    public int current_keys;
    public int current_hints;
    public int max_hints;
    public int total_completed_puzzle;

    public List<string> unlocked_category_id;

    /// <summary>
    /// Downloaded daily dates, matched by exact string equality, so one date written in another
    /// format counts as new.
    /// </summary>
    public List<string> unlocked_daily_dates;

    public bool IS_REVIEWED_THE_GAME;
    public bool IS_HAVE_ADS_HINT;
    public bool IS_HAVE_STARTER_PACK;
    public bool IS_SUBSCRIBE_DAILY;
    public bool IS_SUBSCRIBE_HINT;
    public bool IS_AGREE_TO_DISCLAIMER;

	public bool IS_GAMEPLAY_TUTORIAL_COMPLETED;
	public bool IS_MAIN_CATEGORY_TUTORIAL_COMPLETED;
	public bool IS_DAILY_CATEGORY_TUTORIAL_COMPLETED;
	public bool IS_SPECIAL_CATEGORY_TUTORIAL_COMPLETED;

    /// <summary>
    /// UTC time as text in the current culture's "F" pattern, written by SaveData and
    /// InitDefaultValues.
    /// </summary>
    public string LastQuitTime = string.Empty;

    public PlayerProgressModel()
    {

    }

    public void LoadData()
    {


        // The saved data is deserialized into a separate instance and copied field by field, so
        // this object keeps its identity for callers holding it.
        if (MemoryCard.HasKey(GameParam.key_player_progress_data))
        {
            // LOAD DATA

            PlayerProgressModel model = JsonConvert.DeserializeObject<PlayerProgressModel>(MemoryCard.GetString(GameParam.key_player_progress_data), new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore
            });

            current_keys = model.current_keys;

            current_hints = model.current_hints;

            max_hints = model.max_hints;

            total_completed_puzzle = model.total_completed_puzzle;

            LastQuitTime = model.LastQuitTime;

         
            unlocked_category_id = model.unlocked_category_id;

            unlocked_daily_dates = model.unlocked_daily_dates;


            IS_REVIEWED_THE_GAME = model.IS_REVIEWED_THE_GAME;

            IS_HAVE_ADS_HINT = model.IS_HAVE_ADS_HINT;

            IS_SUBSCRIBE_DAILY = model.IS_SUBSCRIBE_DAILY;

            IS_SUBSCRIBE_HINT = model.IS_SUBSCRIBE_HINT;

            IS_HAVE_STARTER_PACK = model.IS_HAVE_STARTER_PACK;

            IS_AGREE_TO_DISCLAIMER = model.IS_AGREE_TO_DISCLAIMER;


			IS_GAMEPLAY_TUTORIAL_COMPLETED = model.IS_GAMEPLAY_TUTORIAL_COMPLETED;
			IS_MAIN_CATEGORY_TUTORIAL_COMPLETED = model.IS_MAIN_CATEGORY_TUTORIAL_COMPLETED;
			IS_DAILY_CATEGORY_TUTORIAL_COMPLETED = model.IS_DAILY_CATEGORY_TUTORIAL_COMPLETED;
			IS_SPECIAL_CATEGORY_TUTORIAL_COMPLETED = model.IS_SPECIAL_CATEGORY_TUTORIAL_COMPLETED;

        }
        else
        {
            InitDefaultValues();
        }

		// Runs after both branches: until the gameplay tutorial is done, keys are forced to 25 and
		// max_hints to the default, so a new player ends with 25 keys, not 15. Nothing is saved
		// here.
		if (!IS_GAMEPLAY_TUTORIAL_COMPLETED) {
			
			current_keys = 25;
			max_hints = GameParam.DEFAULT_MAX_HINT_POINTS;
		}
    }


    public void InitDefaultValues()
    {
		LastQuitTime = DateTime.UtcNow.ToString("F");

        current_keys = 15;

		max_hints = GameParam.DEFAULT_MAX_HINT_POINTS;
        current_hints = GameParam.STARTING_HINT_POINT;

        total_completed_puzzle = 0;

        unlocked_category_id = new List<string>();
        unlocked_daily_dates = new List<string>();



        IS_REVIEWED_THE_GAME = false;
        IS_HAVE_ADS_HINT = false;
        IS_SUBSCRIBE_DAILY = false;
        IS_SUBSCRIBE_HINT = false;
        IS_HAVE_STARTER_PACK = false;
        IS_AGREE_TO_DISCLAIMER = false;


        IS_GAMEPLAY_TUTORIAL_COMPLETED = false;
        IS_MAIN_CATEGORY_TUTORIAL_COMPLETED = false;
        IS_DAILY_CATEGORY_TUTORIAL_COMPLETED = false;
        IS_SPECIAL_CATEGORY_TUTORIAL_COMPLETED = false;



    }

    public bool IsAllTutorialCompleted
    {
        get
        {
            bool result = false;

            if (IS_GAMEPLAY_TUTORIAL_COMPLETED &&
                IS_MAIN_CATEGORY_TUTORIAL_COMPLETED &&
                IS_DAILY_CATEGORY_TUTORIAL_COMPLETED &&
                IS_SPECIAL_CATEGORY_TUTORIAL_COMPLETED)

                result = true;

            return result;
        }
    }


    public void SaveData()
    {
		// Stamping before serializing makes the stored JSON carry this save's time.
		LastQuitTime = DateTime.UtcNow.ToString("F");

        string json_string = JsonConvert.SerializeObject(this);

        MemoryCard.SetString(GameParam.key_player_progress_data, json_string);
    }

    public void AddHints(int number)
    {
        current_hints += number;

        // Clamps to 0..GameParam.DEFAULT_MAX_HINT_POINTS; with a cap of 5, 4 + 3 gives 5 and 1 - 3
        // gives 0.
        if (current_hints <= 0)
        {
            current_hints = 0;
        }
        else if (current_hints > GameParam.DEFAULT_MAX_HINT_POINTS)
        {
            current_hints = GameParam.DEFAULT_MAX_HINT_POINTS;
        }

        SaveData();
    }

    public void SaveDownloadedDailyDate(string date)
    {
        // A repeated date returns without saving, so each date string is stored once.
        if (unlocked_daily_dates.Contains(date))
            return;

        unlocked_daily_dates.Add(date);

        SaveData();
    }

    public bool CheckThisDailyDate(string date)
    {
        return unlocked_daily_dates.Contains(date);
    }

    public void RegenHint(int regenatedHint)
    {
        // Caps only the top and does not save; a later SaveData persists the regenerated hints.
        current_hints += regenatedHint;

        if (current_hints > GameParam.DEFAULT_MAX_HINT_POINTS)
        {
            current_hints = GameParam.DEFAULT_MAX_HINT_POINTS;
        }
    }

    public void AddKeys(int value)
    {
        current_keys += value;

        SaveData();
    }


    public void AddCompletedPuzzle()
    {
        total_completed_puzzle++;

		// AddKeys already saves, so the new count is written before the status bar refreshes, then
		// saved again.
		AddKeys (1);

        UI_Event.OnUpdateStatusBar();

        SaveData();
    }

    public void ResetTotalCompletedPuzzle()
    {
        total_completed_puzzle = 0;
    }

    public bool IsCanShowReview
    {
        get
        {
            bool result = false;

            // Threshold reached and not yet reviewed; once ReviewCompleted sets the flag, this
            // stays false whatever the count.
            if (total_completed_puzzle >= GameParam.PUZZLE_COMPLETED_TO_REVIEW_DIALOG)
            {
                result = true;
            }


            if (IS_REVIEWED_THE_GAME)
            {
                result = false;
            }


            return result;
        }
    }

    public void ReviewCompleted()
    {
        IS_REVIEWED_THE_GAME = true;
        SaveData();
    }

    /// <summary>
    /// last quit time stored, utcTime, so only parse it to localTime
    /// </summary>
    public DateTime LAST_QUIT_TIME
    {
        get
        {
            DateTime result;

            try
            {
                // DateTime.Parse reads the text under the current culture with no zone conversion;
                // any failure, null text included, is logged and falls back to the current UTC
                // time.
                result = DateTime.Parse(LastQuitTime);
            }
            catch (Exception e)
            {
                result = DateTime.UtcNow;

                Debug.Log("ERROR PARSING LAST QUIT TIME " + e);
            }


            return result;
        }
    }
}
