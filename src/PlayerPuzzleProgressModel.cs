using System.Collections.Generic;

[System.Serializable]
public class PlayerPuzzleProgressModel
{
    public Dictionary<string, PuzzleProgressModel> SaveDataContainer = new Dictionary<string, PuzzleProgressModel>();
    public List<string> saved_puzzle_progress_names;
    public PlayerPuzzleProgressModel ()
    {
        InitData ();
    }

    void InitData ()
    {
        saved_puzzle_progress_names = new List<string> ();
        SaveDataContainer = new Dictionary<string, PuzzleProgressModel> ();
    }

    /// <summary>
    /// Loads the puzzle progress for all which already saved, and put it to the dictionary
    /// </summary>
    void LoadPerProgressToDictionary ()
    {
        for (int i = 0; i < saved_puzzle_progress_names.Count; i++)
        {
            PuzzleProgressModel progress = Newtonsoft.Json.JsonConvert.DeserializeObject<PuzzleProgressModel> (MemoryCard.GetString (saved_puzzle_progress_names [i]));
            SaveDataContainer.Add (saved_puzzle_progress_names [i], progress);
        }
    }

    public PuzzleProgressModel GetPuzzleProgress (string puzzle_id, PuzzleModel puzzle_data)
    {
        PuzzleProgressModel model;
        if (!SaveDataContainer.ContainsKey (puzzle_id))
        {
            model = AddPuzzleProgress (puzzle_id, puzzle_data);
        }
        else
        {
            model = SaveDataContainer [puzzle_id];
        }
        return model;
    }

    PuzzleProgressModel AddPuzzleProgress (string puzzle_id, PuzzleModel puzzle_data)
    {
        PuzzleProgressModel progress = new PuzzleProgressModel (puzzle_id, puzzle_data);
        SaveDataContainer.Add (puzzle_id, progress);
        saved_puzzle_progress_names.Add (puzzle_id);

        SavePuzzleProgressNames ();
        SavePuzzleProgress (progress);

        return progress;
    }

    public void LoadData ()
    {
        #if UNITY_EDITOR
        UnityEngine.Debug.LogWarning ("Loading PUZZLE PROGRESS data .... ");
        #endif
        
        if (MemoryCard.HasKey (GameParam.key_puzzle_progress_names_data))
        {
            saved_puzzle_progress_names = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>> (MemoryCard.GetString (GameParam.key_puzzle_progress_names_data));
            LoadPerProgressToDictionary ();
        }
        else
        {
            InitData ();
        }
    }

    void SavePuzzleProgressNames ()
    {
        #if UNITY_EDITOR
        UnityEngine.Debug.Log ("saved_puzzle_progress_names length " + saved_puzzle_progress_names.Count);
        #endif
        string json_data = Newtonsoft.Json.JsonConvert.SerializeObject (saved_puzzle_progress_names);
        MemoryCard.SetString (GameParam.key_puzzle_progress_names_data, json_data);
    }

    public void SavePuzzleProgress (PuzzleProgressModel progress)
    {
        string json_data = Newtonsoft.Json.JsonConvert.SerializeObject (progress);
        MemoryCard.SetString (progress.original_puzzle_id, json_data);
    }
}
