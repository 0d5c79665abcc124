using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MovementEffects;

#region PUZZLE MANIFEST

[System.Serializable]
public class PuzzleManifest
{
    public string FILE_ID;
    public string DETAILS;
}
#endregion

public class PuzzleDatabase : MonoBehaviour
{
    static PuzzleDatabase _instance;

    public TextAsset TutorialPuzzleAsset;
    public TextAsset LocalMainManifestAsset;
    public TextAsset[] LocalPuzzleAsset;

    public Dictionary<string, PuzzleCategoryModel> GLOBAL_PUZZLE_DATABASE = new Dictionary<string, PuzzleCategoryModel>();
    string GlobalPuzzleKey;
    string KeyManifest_Main;
    string KeyManifest_Event;

    string PuzzleDatabaseURL;
    string PuzzleManifestURL;
    
    public PuzzleCategoryModel currentSelectedCategory;
    public PuzzleCategoryModel tutorialCategory;
    public List <PuzzleManifest> Manifest_Main;
    public List <PuzzleManifest> Manifest_Event;

    public List<PuzzleCategoryModel> MainPuzzles = new List<PuzzleCategoryModel>();
    public List<PuzzleCategoryModel> EventPuzzles = new List<PuzzleCategoryModel>();

    public static PuzzleDatabase Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType<PuzzleDatabase> ();
            }
            return _instance;
        }
    }

    void Start ()
    {
        GlobalPuzzleKey = "GlobalPuzzleKey";

        PuzzleDatabaseURL = "https://cdn.example/tts-trivia/Puzzle_Database/";
        PuzzleManifestURL = "https://cdn.example/tts-trivia/manifest/";

        KeyManifest_Main = "local_manifest_main";
        KeyManifest_Event = "local_manifest_event";
    }

    public GAME_MODE GetCurrentGameMode
    {
        get
        {
            if (currentSelectedStoryID.Contains("DAILY")) 
            {
                return GAME_MODE.DAILY;
            }
            else if (currentSelectedStoryID.Contains("EVENT")) 
            {
                return GAME_MODE.EVENT;
            }
            return GAME_MODE.MAIN;
        }
    }

    #region Daily Puzzle

    public string currentSelectedStoryID
    {
        get
        {
            return currentSelectedCategory.category_id;
        }
    }

    public void SetDailyPuzzle (string FILE_ID)
    {
        string content = MemoryCard.GetString(FILE_ID);
        currentSelectedCategory = Newtonsoft.Json.JsonConvert.DeserializeObject<PuzzleCategoryModel>(content);
    }

    public void DownloadDailyPuzzle (string FILE_ID, System.Action <bool> DownloadCompleteCallback)
    {
        Timing.RunCoroutine(DownloadPuzzle(FILE_ID, DownloadCompleteCallback));
    }

    IEnumerator <float> DownloadPuzzle (string FILE_ID, System.Action <bool> DownloadCompleteCallback)
    {
        if (MemoryCard.HasKey(FILE_ID))
        {
            DownloadCompleteCallback.Invoke (true);
            yield break;
        }
        
        WWW load_Category = new WWW(PuzzleDatabaseURL + FILE_ID + ".txt");
        yield return Timing.WaitUntilDone (load_Category);
        if (!string.IsNullOrEmpty (load_Category.error))
        {
            load_Category.Dispose ();
            DownloadCompleteCallback.Invoke (false);
            yield break;
        }

        MemoryCard.SetString (FILE_ID, load_Category.text);
        load_Category.Dispose ();
        DownloadCompleteCallback.Invoke (true);
    }
    #endregion

    #region PREPARE EVENT MANIFEST AND PUZZLES

    public void ReloadEventKategoriData (System.Action Callback)
    {
        Timing.RunCoroutine (ReloadEventData (Callback));
    }

    IEnumerator <float> ReloadEventData (System.Action Callback)
    {
        UI_Pop_PopDialog_Controller.Instance.ShowLoadingScreen (true);
        yield return Timing.WaitUntilDone (Timing.RunCoroutine (GetAndUpdateManifestData (KeyManifest_Event, PuzzleManifestURL + "Manifest_Event.txt", (string result) =>
        {
            if (string.IsNullOrEmpty (result))
            {
                Manifest_Event = new List<PuzzleManifest>();
            }
            else
            {
                Manifest_Event = Newtonsoft.Json.JsonConvert.DeserializeObject <List<PuzzleManifest>> (result);
                MemoryCard.SetString (KeyManifest_Event, result);
            }
        })));
        yield return Timing.WaitUntilDone (Timing.RunCoroutine (UpdatePuzzleDatabaseByManifest ()));
        EventPuzzles = new List<PuzzleCategoryModel>();
        for (int i = 0; i < Manifest_Event.Count; i++)
        {
            if (GLOBAL_PUZZLE_DATABASE.ContainsKey(Manifest_Event[i].FILE_ID))
            {
                EventPuzzles.Add(GLOBAL_PUZZLE_DATABASE[Manifest_Event[i].FILE_ID]);
            }
        }
        Callback.Invoke ();
        UI_Pop_PopDialog_Controller.Instance.ShowLoadingScreen (false);
    }

    #region FETCH ALL PUZZLES
    public IEnumerator <float> LoadAllPuzzle ()
    {
        LoadMainPuzzle ();

        yield return Timing.WaitUntilDone (Timing.RunCoroutine (GetServerManifest ()));
        yield return Timing.WaitUntilDone (Timing.RunCoroutine (UpdatePuzzleDatabaseByManifest ()));

        MainPuzzles = new List<PuzzleCategoryModel>();
        EventPuzzles = new List<PuzzleCategoryModel>();

        for (int i = 0; i < Manifest_Main.Count; i++)
        {
            if (GLOBAL_PUZZLE_DATABASE.ContainsKey(Manifest_Main[i].FILE_ID))
            {
                MainPuzzles.Add(GLOBAL_PUZZLE_DATABASE[Manifest_Main[i].FILE_ID]);
            }
        }
        for (int i = 0; i < Manifest_Event.Count; i++)
        {
            if (GLOBAL_PUZZLE_DATABASE.ContainsKey(Manifest_Event[i].FILE_ID))
            {
                EventPuzzles.Add(GLOBAL_PUZZLE_DATABASE[Manifest_Event[i].FILE_ID]);
            }
        }
    }

    void LoadMainPuzzle ()
    {
        #if UNITY_EDITOR
        Debug.LogWarning ("LoadMainPuzzle " + LocalPuzzleAsset.Length);
        #endif
        
        tutorialCategory = Newtonsoft.Json.JsonConvert.DeserializeObject<PuzzleCategoryModel> (TutorialPuzzleAsset.text);

        if (MemoryCard.HasKey (GlobalPuzzleKey))
        {
            GLOBAL_PUZZLE_DATABASE = Newtonsoft.Json.JsonConvert.DeserializeObject <Dictionary <string, PuzzleCategoryModel>> (MemoryCard.GetString (GlobalPuzzleKey));
        }
        else
        {
            for (int i = 0; i < LocalPuzzleAsset.Length; i++)
            {
                PuzzleCategoryModel category_data = Newtonsoft.Json.JsonConvert.DeserializeObject<PuzzleCategoryModel> (LocalPuzzleAsset [i].text);
                if (!GLOBAL_PUZZLE_DATABASE.ContainsKey (category_data.category_id))
                {
                    GLOBAL_PUZZLE_DATABASE.Add (category_data.category_id, category_data);
                }
            }
            PuzzleCategoryModel tutorial_data = Newtonsoft.Json.JsonConvert.DeserializeObject<PuzzleCategoryModel> (TutorialPuzzleAsset.text);
            if (!GLOBAL_PUZZLE_DATABASE.ContainsKey (tutorial_data.category_id))
            {
                GLOBAL_PUZZLE_DATABASE.Add (tutorial_data.category_id, tutorial_data);
            }
            SaveGlobalData ();
        }
    }

    void SaveGlobalData ()
    {
        string json_data = Newtonsoft.Json.JsonConvert.SerializeObject (GLOBAL_PUZZLE_DATABASE);
        MemoryCard.SetString (GlobalPuzzleKey, json_data);
    }

    IEnumerator <float> GetServerManifest ()
    {
        yield return Timing.WaitUntilDone (Timing.RunCoroutine (GetAndUpdateManifestData (KeyManifest_Main, PuzzleManifestURL + "Manifest_Main.txt", (string result) =>
        {
            if (string.IsNullOrEmpty (result))
            {
                Manifest_Main = new List<PuzzleManifest>();
                string local_manifest = LocalMainManifestAsset.ToString ();
                Manifest_Main = Newtonsoft.Json.JsonConvert.DeserializeObject <List<PuzzleManifest>> (local_manifest);
                MemoryCard.SetString (KeyManifest_Main, local_manifest);
            }
            else
            {
                Manifest_Main = Newtonsoft.Json.JsonConvert.DeserializeObject <List<PuzzleManifest>> (result);
                MemoryCard.SetString (KeyManifest_Main, result);
            }
        })));
        yield return Timing.WaitUntilDone (Timing.RunCoroutine (GetAndUpdateManifestData (KeyManifest_Event, PuzzleManifestURL + "Manifest_Event.txt", (string result) =>
        {
            if (string.IsNullOrEmpty (result))
            {
                Manifest_Event = new List<PuzzleManifest>();
            }
            else
            {
                Manifest_Event = Newtonsoft.Json.JsonConvert.DeserializeObject <List<PuzzleManifest>> (result);
                MemoryCard.SetString (KeyManifest_Event, result);
            }
        })));
    }
    IEnumerator <float> GetAndUpdateManifestData (string manifest_key, string manifest_url, System.Action<string> result_callback)
    {
        string result = string.Empty;
        WWW www_get_manifest = new WWW(manifest_url);
        yield return Timing.WaitUntilDone (www_get_manifest);
        if (string.IsNullOrEmpty (www_get_manifest.error))
        {
            result = www_get_manifest.text;
        }
        else if (MemoryCard.HasKey (manifest_key))
        {
            result = MemoryCard.GetString (manifest_key);
        }
        www_get_manifest.Dispose ();
        result_callback.Invoke (result);
    }

    IEnumerator <float> UpdatePuzzleDatabaseByManifest ()
    {
        for (int i = 0; i < Manifest_Main.Count; i++)
        {
            if (!GLOBAL_PUZZLE_DATABASE.ContainsKey (Manifest_Main [i].FILE_ID))
            {
                yield return Timing.WaitUntilDone (Timing.RunCoroutine (DownloadPuzzleData (Manifest_Main[i].FILE_ID)));
            }
        }
        for (int i = 0; i < Manifest_Event.Count; i++)
        {
            if (!GLOBAL_PUZZLE_DATABASE.ContainsKey (Manifest_Event [i].FILE_ID))
            {
                yield return Timing.WaitUntilDone (Timing.RunCoroutine (DownloadPuzzleData (Manifest_Event [i].FILE_ID)));
            }
        }
        SaveGlobalData ();
    }

    IEnumerator <float> DownloadPuzzleData (string FILE_ID)
    {
        WWW load_Category = new WWW(PuzzleDatabaseURL + FILE_ID + ".txt");
        yield return Timing.WaitUntilDone (load_Category);
        if (!string.IsNullOrEmpty (load_Category.error))
        {
            Debug.LogError ("GetCategoryData ERROR " + load_Category.error);
            load_Category.Dispose ();
            yield break;
        }
        PuzzleCategoryModel category_data = Newtonsoft.Json.JsonConvert.DeserializeObject<PuzzleCategoryModel> (load_Category.text);
        load_Category.Dispose ();
        this.GLOBAL_PUZZLE_DATABASE.Add (FILE_ID, category_data);
    }

    #endregion
    #endregion

}
