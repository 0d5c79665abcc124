/*
 * Collects game analytics. Each pushed event waits until the static isInitted flag is set, then
 * gets the common fields from GetAnalytic_T0 plus the caller's data and is queued to TTAnalytics,
 * after which the persistent counters are saved. The counters live in AnalyticSaveData, stored as
 * JSON under one MemoryCard key. Start loads that record or creates and saves a fresh one, and
 * loading advances the day and session counts through DayCount. Handlers subscribed in OnEnable
 * update repeat-buy counts, answer buy-count queries and build the start-play event.
 */
using UnityEngine;
using System.Collections;
using Fentaza.Analytics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using Fentaza.Ads;

/// <summary>
/// Analytic save data.
/// </summary>
[Serializable]
public class AnalyticSaveData
{
    /// <summary>
    /// Holds DateTime.Now.Date in the sortable ("s") format, the same in every culture, which
    /// DayCount parses back; a date saved in the device's culture format before is still read.
    /// </summary>
    public string AnalyticSaveData_LastSessionDate;
    public int AnalyticSaveData_TotalAppSession;
    public int AnalyticSaveData_TotalPlayCount;
    /// <summary>
    /// Days elapsed across sessions, raised by DayCount from calendar-day differences;
    /// AnalyticSaveData_KadoSakuViewedDays gets the same increments.
    /// </summary>
    public int AnalyticSaveData_DayCount;
    /// <summary>
    /// Session number within the current calendar day; DayCount resets it to 1 on a new day and
    /// raises it by one otherwise.
    /// </summary>
    public int AnalyticSaveData_PlaySession;
    public int AnalyticSaveData_KadoSakuViewedCount;
    public int AnalyticSaveData_KadoSakuViewedDays;
    public int AnalyticSaveData_TimesPlayOneSession;
    public int AnalyticSaveData_CompletedLevel;
    /// <summary>
    /// One counter per purchasable item index; the constructor allocates 10 slots, so indexes 0 to
    /// 9 are valid.
    /// </summary>
    public int[] AnalyticSaveData_repeatBuyCount;

    public AnalyticSaveData()
    {
        // Only the date part is kept, so DayCount compares whole calendar days.
        AnalyticSaveData_LastSessionDate = DateTime.Now.Date.ToString("s", CultureInfo.InvariantCulture);
        AnalyticSaveData_repeatBuyCount = new int[10] ;
        // A new record starts at session 1 for its first day.
        AnalyticSaveData_PlaySession = 1;
    }
}

public class TTS_Analytic : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every instance; SendEventQueue holds each event until it is true.
    /// </summary>
    public static bool isInitted = false;
    //debug
    public bool isResetData;

    //save data
    public AnalyticSaveData analyticSaveData;
    public string JSON_Analytic_SaveData;
    
	public int eventsCounter;
    int GetEpochTime(){
        return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }
    /// <summary>
    /// Reading this property increments the counter, so each GetAnalytic_T0 call gets the next
    /// number: 1, 2, 3 in the order events are built.
    /// </summary>
    int EventCounter
    {
        get { this.eventsCounter++; return eventsCounter; }
    }

    /// <summary>
    /// Also changes on read: the saved session count is raised by one and the new value returned.
    /// </summary>
    int PlaySessionToday
    {
        get { analyticSaveData.AnalyticSaveData_PlaySession++; return analyticSaveData.AnalyticSaveData_PlaySession; }
    }

    float StartTime;
    public int durationTimeInSeconds = 0;

    private Dictionary<string, object> AnalyticCustomData;

    string currentPuzzleID;
    int numberOfIntersitialAdsShow;

    void Start()
    {

        // The reset writes a fresh record first, so the load below reads that record back and
        // still runs DayCount on it.
        if (isResetData)
        {
            analyticSaveData = new AnalyticSaveData();
            SaveAnalyticData();
        }

        if (MemoryCard.HasKey("JSON_Analytic_SaveData"))
        {
            LoadAnalyticData();
        }
        else
        {
            // First run: the fresh record is saved as is and DayCount is not called, so counts
            // start at day 0 and session 1.
            analyticSaveData = new AnalyticSaveData();
            SaveAnalyticData();
        }

        // Reset after the load, so the count saved by the last session starts again at 0.
        if(this.analyticSaveData != null)
        {
            analyticSaveData.AnalyticSaveData_TimesPlayOneSession = 0;
        }
    }

    void OnEnable()
    {
        UI_Event.PushAnalyticE += CT_Event_OnAnalyticE;
        TTS_PlatformEvents.OnIncrementBuyItemE += IncrementRepeatBuyCount;
        TTS_PlatformEvents.GetBuyItemCountE += GetItemBuyCount;
        TTS_PlatformEvents.PushanalyticT3E += PushAnalyticT3;

    }
    void OnDisable()
    {
        UI_Event.PushAnalyticE -= CT_Event_OnAnalyticE;
        TTS_PlatformEvents.OnIncrementBuyItemE -= IncrementRepeatBuyCount;
        TTS_PlatformEvents.GetBuyItemCountE -= GetItemBuyCount;
        TTS_PlatformEvents.PushanalyticT3E -= PushAnalyticT3;

    }

    #region TTS_Analytic

    /// <summary>
    /// Copies CustomData into OriginData; Dictionary.Add throws if a key already exists in
    /// OriginData.
    /// </summary>
    public void AppendAnalyticDictionary(Dictionary<string, object> OriginData, Dictionary<string, object> CustomData)
    {
        if (CustomData != null && CustomData.Count > 0)
        {
            foreach (KeyValuePair<string, object> _data in CustomData)
            {
                OriginData.Add(_data.Key, _data.Value);
            }
        }
    }

    void DayCount()
    {
        DateTime LastSessionDate;
        // Falls back to a culture-dependent parse for dates stored in another format; a string
        // neither parser accepts makes DateTime.Parse throw.
        if (!DateTime.TryParseExact(analyticSaveData.AnalyticSaveData_LastSessionDate, "s", CultureInfo.InvariantCulture, DateTimeStyles.None, out LastSessionDate))
        {
            LastSessionDate = DateTime.Parse(analyticSaveData.AnalyticSaveData_LastSessionDate);
        }

        // Both values are midnight dates, so Days counts calendar days; a last session three days
        // back gives 3. A stored date later than today gives a negative value, which leaves the
        // day counters unchanged.
        int dayDiff = (DateTime.Now.Date - LastSessionDate).Days;

        if (dayDiff > 0)
        {
            analyticSaveData.AnalyticSaveData_KadoSakuViewedDays += dayDiff;
            analyticSaveData.AnalyticSaveData_DayCount += dayDiff;
        }

        // With dayDiff 3 the counters rise by 3 and the session goes back to 1; with dayDiff 0 and
        // session 2 stored, the session becomes 3.
        if (dayDiff >= 1)
        {
            analyticSaveData.AnalyticSaveData_PlaySession = 1;
        }
        else
        {
            analyticSaveData.AnalyticSaveData_PlaySession = PlaySessionToday;
        }

        // The new date is kept in memory only until the next SaveAnalyticData, which
        // SendEventQueue calls after each event.
        analyticSaveData.AnalyticSaveData_LastSessionDate = DateTime.Now.Date.ToString("s", CultureInfo.InvariantCulture);
    }

    void LoadAnalyticData()
    {
        JSON_Analytic_SaveData = MemoryCard.GetString("JSON_Analytic_SaveData");
        analyticSaveData = JsonConvert.DeserializeObject<AnalyticSaveData>(JSON_Analytic_SaveData);

        DayCount();
    }

    void SaveAnalyticData()
    {
        JSON_Analytic_SaveData = JsonConvert.SerializeObject(this.analyticSaveData);
        MemoryCard.SetString("JSON_Analytic_SaveData", JSON_Analytic_SaveData);
    }

    public void CT_Event_OnAnalyticE(GAME_ANALYTIC analytic, Dictionary<string, object> custom_data)
    {
        StartCoroutine( SendEventQueue(analytic,custom_data));
    }

    IEnumerator SendEventQueue(GAME_ANALYTIC analytic , Dictionary<string, object> custom_data)
    {
        // Polls once a second, so events pushed before initialization all wait and then continue
        // within a second of the flag being set.
        while ( ! isInitted ) {
            yield return new WaitForSeconds(1f);
        }

        Dictionary<string, object> AnalyticData_TAll = this.GetAnalytic_T0();
        #region Specific analytic logics
        switch (analytic)
        {
            case GAME_ANALYTIC.T04_END_PLAY :
                // Counts a finished level only if the current puzzle is marked complete.
                IncrementCompletedLevel();
                break;

            case GAME_ANALYTIC.T12_FORCED_INTERSITIAL_ADS:
                // Kept in memory and not saved, so the forced-ad count restarts at 0 with each
                // run.
                numberOfIntersitialAdsShow++;
                AnalyticData_TAll.Add("forcedAdsCount", numberOfIntersitialAdsShow.ToString());
                break;
        }
        #endregion

        // Added after the T0 and switch fields with Add, so a custom key equal to one of those
        // throws and the event is never queued.
        foreach (KeyValuePair<string, object> _data in custom_data)
        {
            AnalyticData_TAll.Add(_data.Key, _data.Value);
        }

        TTAnalytics.QueueCustomEvent(GameParam.GetAnalyticName(analytic), AnalyticData_TAll );
        UI_Event.DebugAnalytic(GameParam.GetAnalyticName(analytic), AnalyticData_TAll);

        // Saving after every event persists counters changed by events and by DayCount.
        SaveAnalyticData();

    }

    public Dictionary<string, object> GetAnalytic_T0()
    {
        // UTC is the local offset in hours rounded up, so +5:30 gives 6 and −3:30 gives −3;
        // building this dictionary also advances the event counter.
        return new Dictionary<string, object>
        {
            {"UTC", Mathf.CeilToInt((float) (DateTime.Now - DateTime.UtcNow).TotalHours)},
            {"logTime", this.GetEpochTime()},
            {"eventCounter", EventCounter},
            {"dayCount",analyticSaveData.AnalyticSaveData_DayCount},
            {"sessionCount", analyticSaveData.AnalyticSaveData_PlaySession},
            {"playIdentifier", analyticSaveData.AnalyticSaveData_TotalPlayCount},
            {"completedLevel" , analyticSaveData.AnalyticSaveData_CompletedLevel },
        };

    }

    #endregion
    void IncrementCompletedLevel()
    {
        if (GameController.Instance.currentPuzzleProgress.IsCompleted)
        {
            analyticSaveData.AnalyticSaveData_CompletedLevel++;
        }
    }
    void IncrementRepeatBuyCount( int selectedItemIndex )
    {
        // An index outside 0 to 9 throws IndexOutOfRangeException; the new count is saved only
        // with the next event.
        analyticSaveData.AnalyticSaveData_repeatBuyCount[selectedItemIndex]++;
    }
    void PushAnalyticT3(bool _isCompletedPrevious)
    {
        Dictionary<string, object> customData = new Dictionary<string, object>();

        customData.Add("storyID", PuzzleDatabase.Instance.GetCurrentGameMode);
        customData.Add("categoryID", PuzzleDatabase.Instance.currentSelectedCategory.category_id);
        customData.Add("categoryName", PuzzleDatabase.Instance.currentSelectedCategory.category_name);
        customData.Add("levelID", GameController.Instance.currentPuzzleProgress.original_puzzle_id);
        customData.Add("hintLeft", GameController.Instance.player_progress.current_hints);

        if (_isCompletedPrevious)
        {
            customData.Add("previousStatus", PrevStatusEnum.COMPLETED_LEVEL.ToString());
        }
        else
        {
            customData.Add("previousStatus", PrevStatusEnum.UNCOMPLETED_LEVEL.ToString());
        }


        // The play count rises only when the level being started is not already complete.
        if (!GameController.Instance.currentPuzzleProgress.IsCompleted){
            analyticSaveData.AnalyticSaveData_TotalPlayCount++;
        }

        // Calls the handler directly, so this start-play event goes through the same wait,
        // queueing and saving as pushed events.
        CT_Event_OnAnalyticE(GAME_ANALYTIC.T03_START_PLAY, customData);

    }

    /// <summary>
    /// Same 0 to 9 index range as the increment.
    /// </summary>
    int GetItemBuyCount(int index){
        return analyticSaveData.AnalyticSaveData_repeatBuyCount[index];
    }

    Dictionary<string, object> KSAdditionalData(Dictionary<string, object> _customData)
    {

        _customData.Add("storyID", PuzzleDatabase.Instance.GetCurrentGameMode);
        _customData.Add("categoryID", PuzzleDatabase.Instance.currentSelectedCategory.category_id);
        _customData.Add("categoryName", PuzzleDatabase.Instance.currentSelectedCategory.category_name);
        _customData.Add("levelID", GameController.Instance.currentPuzzleProgress.original_puzzle_id);
        _customData.Add("hintLeft", GameController.Instance.player_progress.current_hints);

        return _customData;
    }

}
