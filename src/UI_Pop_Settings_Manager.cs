/*
 * Wires the settings popup buttons in Start to navigation, audio, theme, support and Google Play
 * handlers. Music and SFX start from the saved player settings. Each toggle flips its local flag,
 * updates the label and the AudioController category volume, then passes the value to
 * GameController. The theme handler skips its sound on its first call and plays it afterwards. The
 * Google Play button signs out when signed in, signs in otherwise, and relabels in the completion
 * callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UI_Pop_Settings_Manager : MonoBehaviour
{

    public UIButton Btn_Home;
    public UIButton Btn_HowToPlay;
    public UIButton Btn_Shop;
    public UIButton Btn_Setting_Music;
    public UIButton Btn_Setting_SFX;
    public UIButton Btn_Contact_Us;
    public UIButton Btn_Credits;
    public UIButton googleplayButon;

    public UIButton BtnBlackScreen;

    public UIToggle Toggle_Themes;

    public bool musicStatus;
    public bool sfxStatus;
    public bool isNormalTheme;

    UILabel label_sfx, label_music, label_theme;
    public UILabel googlePlayBtnLabel;

    private bool isFirstStart;

    // Use this for initialization
    void Start()
    {

        Btn_Home.onClick.Add(new EventDelegate(OnHome));
        Btn_HowToPlay.onClick.Add(new EventDelegate(ShowFAQ));
        Btn_Shop.onClick.Add((new EventDelegate(OnShop)));
        Btn_Credits.onClick.Add(new EventDelegate(OnCredits));
        Btn_Setting_Music.onClick.Add((new EventDelegate(ToggleMusic)));
        Btn_Setting_SFX.onClick.Add(new EventDelegate(ToggleSFX));
        Btn_Contact_Us.onClick.Add(new EventDelegate(ShowContact));
        BtnBlackScreen.onClick.Add(new EventDelegate(OnBack));
        googleplayButon.onClick.Add(new EventDelegate(OpenGooglePlay));

        // GetComponentInChildren returns the first UILabel found, which can be on the button
        // itself.
        label_sfx = Btn_Setting_SFX.gameObject.GetComponentInChildren<UILabel>();
        label_music = Btn_Setting_Music.gameObject.GetComponentInChildren<UILabel>();
        label_theme = Toggle_Themes.gameObject.GetComponentInChildren<UILabel>();
        // When music is on, SetMusic also starts the background track.
        SetMusic(GameController.Instance.player_settings.isMusic);
        SetSFX(GameController.Instance.player_settings.isSfx);

        // This must be true before the toggle is set below, so a change raised by that Set counts
        // as the first one and plays no sound.
        isFirstStart = true;
       
        // The handler is added before Set, so the saved theme also sets the label and applies
        // through UpdateThemes.
        Toggle_Themes.onChange.Add(new EventDelegate(SetThemes));
        Toggle_Themes.Set(GameController.Instance.player_settings.isLightTheme, true);

        googleplayButon.gameObject.SetActive(true);

    }

    void PlayButtonSound()
    {
        UI_Event.PlaySfx(SFXState.button_positive);
    }

    void OnHome()
    {
        PlayButtonSound();
        UI_Controller.Instance.OnHome();
    }

    void OnShop()
    {
        PlayButtonSound();
        UI_Controller.Instance.OnShop();
    }

    void OnCredits()
    {
        PlayButtonSound();
        UI_Controller.Instance.OnCredits();
    }

    void OnBack()
    {
        UI_Event.OnButtonBack();
    }

    void ToggleMusic()
    {
        PlayButtonSound();
        // The flag starts from the saved setting through SetMusic in Start, so the first press
        // inverts that value.
        musicStatus = !musicStatus;

        SetMusic(musicStatus);
        GameController.Instance.SetMusic(musicStatus);
    }

    void ToggleSFX()
    {
        PlayButtonSound();
        // The flag starts from the saved setting through SetSFX in Start, so the first press
        // inverts that value.
        sfxStatus = !sfxStatus;

        SetSFX(sfxStatus);
        GameController.Instance.SetSFX(sfxStatus);
    }

    void ToggleTheme()
    {
        PlayButtonSound();
        isNormalTheme = !isNormalTheme;

        Debug.Log("Change Theme.. " + isNormalTheme);
        GameController.Instance.UpdateThemes(isNormalTheme);
    }

    void ShowFAQ()
    {
        PlayButtonSound();
        // Records which help button was pressed before opening the FAQ.
        Dictionary<string, object> data = new Dictionary<string, object>() {
            {"buttonName", BtnNameEnum.BTN_TUTORIAL.ToString() }
        };
        UI_Event.PushAnalytic(GAME_ANALYTIC.T02_CLICK_LOG, data);

        UI_Controller.Instance.OnFAQ();
    }

    void ShowContact()
    {
        PlayButtonSound();
        TTS_PlatformEvents.SendUserSupport();
    }

    private string MyEscapeURL(string s)
    {
        return WWW.EscapeURL(s).Replace("+", "%20");
    }

    /// <summary>
    /// Open the google play.
    /// </summary>
    void OpenGooglePlay()
    {
        PlayButtonSound();

        Debug.Log("SHOW Google Play..");
        OnLoginGameService();
    }

    void OnLoginGameService()
    {
        // Both branches pass the same relabel callback, which reads the login state again rather
        // than assuming the outcome.
        if (TTS_PlatformEvents.GetGooglePlayLoginState())
        {
            TTS_PlatformEvents.LogOutGPGS(ChangeGooglePlayBtnLabel);
        }
        else
        {
            TTS_PlatformEvents.LoginAchievement(ChangeGooglePlayBtnLabel);
        }
    }

    void ChangeGooglePlayBtnLabel()
    {
		if (TTS_PlatformEvents.GetGooglePlayLoginState())
        {
            googlePlayBtnLabel.text = "Google Play Sign-Out";
        }
        else
        {
            googlePlayBtnLabel.text = "Google Play Sign-In";
        }
    }



    void SetMusic(bool value)
    {
        musicStatus = value;

        if (musicStatus)
        {
            label_music.text = "Musik ON";
            // Volume is 100 when on and 0 when off, per category. The music starts each time this
            // branch runs, including from Start.
            AudioController.SetCategoryVolume("BGM", 100F);
            // start to play the background music
            UI_Event.PlayMusic(MusicState.TTSTrivia_BGM);
        }
        else
        {
            label_music.text = "Musik OFF";
            AudioController.SetCategoryVolume("BGM", 0F);
        }
    }

    void SetSFX(bool value)
    {
        sfxStatus = value;

        if (sfxStatus)
        {
            label_sfx.text = "Suara ON";
            AudioController.SetCategoryVolume("SFX", 100F);
        }
        else
        {
            label_sfx.text = "Suara OFF";
            AudioController.SetCategoryVolume("SFX", 0F);
        }
    }

    void SetThemes()
    {
        // A checked toggle counts as the normal theme, so the dark-theme label reads OFF.
        isNormalTheme = Toggle_Themes.value;
        if (isFirstStart)
        {
            isFirstStart = false;
        }else{
            PlayButtonSound();
        }
        // The theme is applied on every call, including the first silent one, which applies the
        // saved theme.
        GameController.Instance.UpdateThemes(isNormalTheme);

        if (isNormalTheme)
        {
            label_theme.text = "Tema Gelap [OFF]";
        }else{
            label_theme.text = "Tema Gelap [ON]";
        }
    }
}
