using UnityEngine;
using Newtonsoft.Json;

[System.Serializable]
public class PlayerSettingsModel
{
    #region IN-GAME SETTING PROGRESSES

    public bool isLoginLine;
    public bool isMusic;
    public bool isSfx;
    public bool isLightTheme;
    #endregion

    public PlayerSettingsModel ()
    {
    }

    public void Initialize ()
    {
        isLoginLine = false;
        isMusic = true;
        isSfx = true;
        isLightTheme = true;
    }

    public void LoadData ()
    {
        #if UNITY_EDITOR
        UnityEngine.Debug.LogWarning ("Loading PLAYER SETTINGS data .... ");
        #endif

        if (MemoryCard.HasKey (GameParam.key_player_settings_data))
        {
            PlayerSettingsModel data = JsonConvert.DeserializeObject<PlayerSettingsModel> (MemoryCard.GetString (GameParam.key_player_settings_data));
            isLoginLine     = data.isLoginLine;
            isMusic         = data.isMusic;
            isSfx           = data.isSfx;
            isLightTheme    = data.isLightTheme;
        }
        else
        {
            Initialize ();
        }
    }

    public void SaveData ()
    {
        string json_data = JsonConvert.SerializeObject (this);
        MemoryCard.SetString (GameParam.key_player_settings_data, json_data);
    }
}
