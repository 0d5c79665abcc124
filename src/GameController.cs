using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using com.ps.timer;

public class GameController : MonoBehaviour
{
    static GameController _instance;

    public bool IsClearData;
    public static GameController Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType<GameController> ();
            }
            return _instance;
        }
    }

    [Header ("GamePlay Data")]
    public int currentPuzzleIndexInItsCategory;
    public PuzzleProgressModel currentPuzzleProgress;

    [Header ("Progress Save Model")]
    public TTSColorHolder ThemeHolder;
    public PlayerSettingsModel player_settings;
    public PlayerProgressModel player_progress;
    public PlayerPuzzleProgressModel player_puzzle_progress;

    [HideInInspector]
    public bool isGameInitialized;
    public bool isRegenHint;
    public bool IsHintAdsAvailable = true;
    float totalDeltaTime;
    float hintAdsDeltaTime;
    int totalHintDeltaSeconds;
    int totalAdsHintDeltaSeconds;

    void OnEnable ()
    {
        GameEvents.onLevelSelectedE += OnLevelSelected;
    }

    void OnDisable ()
    {
        GameEvents.onLevelSelectedE -= OnLevelSelected;
    }

    void OnLevelSelected (PuzzleCategoryModel category, int index = 0)
    {
        prevPuzzleProgressStatus = currentPuzzleProgress.IsCompleted;
        currentPuzzleProgress = GetPuzzleProgress (category, index);
        currentPuzzleIndexInItsCategory = index;
    }
    bool _prevPuzzleProgressStatus;
    public bool prevPuzzleProgressStatus
    {
        get
        {
            return _prevPuzzleProgressStatus;
        }
        private set
        {
            _prevPuzzleProgressStatus = value;
        }
    }

    #region GAMEPLAY_ACTION

    public PuzzleProgressModel GetPuzzleProgress (PuzzleCategoryModel category, int index = 0)
    {
        string puzzle_id = category.category_id + "_" + index.ToString ("D2");
        return player_puzzle_progress.GetPuzzleProgress (puzzle_id, category.category_puzzles [index]);
    }

    public bool IsCurrentCategoryCompleted
    {
        get
        {
            int completedCount = 0;
            PuzzleCategoryModel category_played = PuzzleDatabase.Instance.currentSelectedCategory;
            for (int i = 0; i < category_played.category_puzzles.Count; i++)
            {
                PuzzleProgressModel puzzle = Instance.GetPuzzleProgress (category_played, i);
                if (puzzle.IsCompleted)
                {
                    completedCount++;
                }
            }
            if (completedCount >= category_played.category_puzzles.Count)
            {
                return true;
            }
            return false;
        }
    }
    #endregion
    #region PLAYER DATABASE (SAVE DATA)

    public void LoadPlayerData ()
    {
        isGameInitialized = false;
        if (IsClearData)
        {
            MemoryCard.DeleteAll ();
        }
        isRegenHint = false;
        IsHintAdsAvailable = true;
        totalDeltaTime = 0;
        totalHintDeltaSeconds = 0;
        player_settings.LoadData ();
        player_progress.LoadData ();
        UpdateThemes (player_settings.isLightTheme);
        GetRegenHints ();
        isGameInitialized = true;
    }

    public void LoadPuzzleProgressData ()
    {
        if (IsClearData || !player_progress.IS_GAMEPLAY_TUTORIAL_COMPLETED)
        {
            MemoryCard.DeleteAll ();
        }
        player_puzzle_progress.LoadData ();
    }

    public void SavePlayerProgress ()
    {
        player_progress.SaveData ();
    }

    public void SavePuzzleProgress ()
    {
        player_puzzle_progress.SavePuzzleProgress (currentPuzzleProgress);
    }

    public void AgreeDisclaimer ()
    {
        player_progress.IS_AGREE_TO_DISCLAIMER = true;
        player_progress.SaveData ();
    }

    public void AddKeys (int value)
    {
        player_progress.AddKeys (value);
        UI_Event.OnUpdateStatusBar ();
    }

    public void AddHints (int value)
    {
        player_progress.AddHints (value);
        CheckShouldRegenOrNot ();
        UI_Event.OnUpdateStatusBar ();
    }

    public bool isCanAddHint ()
    {
        int hintAfterAdd = player_progress.current_hints + 1;
        if (hintAfterAdd > GameParam.DEFAULT_MAX_HINT_POINTS)
        {
            return false;
        }
        return true;
    }

    #endregion
    #region GET REGEN HINT OVER TIMES

    void CheckHint3Progress ()
    {
        // Refresh hint 3 for an ads
        double hintDelta = (System.DateTime.UtcNow - player_progress.LAST_QUIT_TIME).TotalSeconds;
        totalAdsHintDeltaSeconds += (int)hintDelta;

        if (totalAdsHintDeltaSeconds >= GameParam.HINT_VIDEO_REGEN_TIME)
        {
            totalAdsHintDeltaSeconds = 0;
            IsHintAdsAvailable = true;
            UI_Event.OnHintCooldownTick(totalAdsHintDeltaSeconds);
            UI_Event.regen ();
        }
    }

    void PredictFullHintTimeNotif ()
    {
        if (player_progress.current_hints < GameParam.DEFAULT_MAX_HINT_POINTS)
        {
            float seconds_left = (GameParam.DEFAULT_MAX_HINT_POINTS - player_progress.current_hints) * GameParam.HINT_REGEN_TIME;
            TTS_PlatformEvents.SetNativeNotif (NativeNotifID.ENERGY, "Bantuan Tersedia", "Bantuan Sudah Tersedia Sepenuhnya", seconds_left);
        }
    }

    void GetRegenHints ()
    {
        int delta_regen_time = (int)(System.DateTime.UtcNow - player_progress.LAST_QUIT_TIME).TotalSeconds;
        totalHintDeltaSeconds += delta_regen_time;
        int addition_hints = totalHintDeltaSeconds / GameParam.HINT_REGEN_TIME;
        if (delta_regen_time >= GameParam.HINT_VIDEO_REGEN_TIME)
        {
            IsHintAdsAvailable = true;
        }

        if (totalHintDeltaSeconds >= GameParam.HINT_REGEN_TIME)
        {
            totalHintDeltaSeconds %= GameParam.HINT_REGEN_TIME;
            AddHints(addition_hints);
        }
        UI_Event.OnBatteryTick (totalHintDeltaSeconds);

        if (player_progress.current_hints < GameParam.DEFAULT_MAX_HINT_POINTS)
        {
            CheckShouldRegenOrNot ();
            UI_Event.OnUpdateStatusBar ();
        }
    }

    #endregion

    #region APPLICATION CALLBACKS

    void OnApplicationPause (bool pauseStatus)
    {
        #if UNITY_EDITOR
        UnityEngine.Debug.Log ("OnApplicationPause calll " + pauseStatus);
        #endif

        if (isGameInitialized && pauseStatus)
        { // on pause event
            SavePlayerProgress ();
            SavePuzzleProgress ();
            PredictFullHintTimeNotif ();
        }
        else if (isGameInitialized && !pauseStatus)
        { // on unpaused event
            TTS_PlatformEvents.ClearNativeNotif ();
            GetRegenHints ();
            CheckHint3Progress ();
        }
    }

    #endregion

    #region Update from window focus, used for calculate time when the user play game immersively. 
    void Update ()
    {
        if (isRegenHint)
        {
            totalDeltaTime += Time.deltaTime;
            if (totalDeltaTime > 1)
            {
                totalDeltaTime = 0;
                totalHintDeltaSeconds++;
                UI_Event.OnBatteryTick (totalHintDeltaSeconds);
            }
            if (totalHintDeltaSeconds >= GameParam.HINT_REGEN_TIME)
            {
                totalHintDeltaSeconds = 0;
                AddHints (1);
            }
        }

        if (!IsHintAdsAvailable)
        {
            hintAdsDeltaTime += Time.deltaTime;
            if (hintAdsDeltaTime > 1)
            {
                hintAdsDeltaTime = 0;
                totalAdsHintDeltaSeconds++;
                UI_Event.OnHintCooldownTick(totalAdsHintDeltaSeconds);
            }
            if (totalAdsHintDeltaSeconds >= GameParam.HINT_VIDEO_REGEN_TIME)
            {
                totalAdsHintDeltaSeconds = 0;
                IsHintAdsAvailable = true;
                UI_Event.regen();
            }
        }
    }

    #endregion

    #region SETTINGS ACTIONS

    public void UpdateThemes (bool isLightTheme)
    {
        player_settings.isLightTheme = isLightTheme;
        if (player_settings.isLightTheme)
        {
            GameParam.CurrentTheme = ThemeHolder.Light;
        }
        else
        {
            GameParam.CurrentTheme = ThemeHolder.Dark;
        }
        UI_Event.OnChangeColorTheme ();

        player_settings.SaveData ();
    }

    public void SetMusic (bool value)
    {
        #if UNITY_EDITOR
        UnityEngine.Debug.Log ("SetMusic calll " + value);
        #endif

        player_settings.isMusic = value;
        player_settings.SaveData ();
    }

    public void SetSFX (bool value)
    {
        #if UNITY_EDITOR
        UnityEngine.Debug.Log ("SetSFX calll " + value);
        #endif

        player_settings.isSfx = value;
        player_settings.SaveData ();
    }

    #endregion

    public void OnUsingHint3 ()
    {
        IsHintAdsAvailable = false;
        hintAdsDeltaTime = 0;
        totalAdsHintDeltaSeconds = 0;
        UI_Event.regen();
    }

    void CheckShouldRegenOrNot ()
    {
        if (player_progress.current_hints >= player_progress.max_hints)
        {
            isRegenHint = false;
        }
        else
        {
            isRegenHint = true;
        }
        UI_Event.regen ();
    }
}
