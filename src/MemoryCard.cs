using UnityEngine;

public class MemoryCard
{
    #region PRIVATE FUNCTION

    public static bool HasKey (string key)
    {
        return ES2.Exists (key);
    }

    public static string GetString (string key)
    {
        // Throws from Easy Save if the key is absent, so callers check HasKey first.
        return ES2.Load<string> (key);
        }

    public static void SetString (string key, string data)
    {
        ES2.Save (data, key);
    }

    #endregion 

    #region LOCAL SAVE AND LOAD

    /// <summary>
    /// player progress which marked as deleted only save in local file so it'll delete all in local save load only
    /// </summary>
    public static void DeleteAll ()
    {
        Debug.Log ("<color=red> MemoryCard.DeleteAll ()  </color>");
        ResetPlayerData ();
    }

    /// <summary>
    /// Deletes the player data.
    /// </summary>
    public static void ResetPlayerData ()
    {
        if (ES2.Exists (GameParam.key_player_progress_data))
        {
            ES2.Delete (GameParam.key_player_progress_data);
        }
        if (ES2.Exists (GameParam.key_player_settings_data))
        {
            ES2.Delete (GameParam.key_player_settings_data);
        }

        // puzzle progress
        if (ES2.Exists (GameParam.key_puzzle_progress_names_data))
        {
            ES2.Delete (GameParam.key_puzzle_progress_names_data);
        }
    }

    #endregion
}
