using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using Fentaza.GameService;
#if UNITY_ANDROID
using GooglePlayGames;
#endif

public class TTS_GPGS : MonoBehaviour
{
    
    #region function

    private void OnEnable()
    {
        TTS_PlatformEvents.LogOutGPGSE += LogOut;
        TTS_PlatformEvents.ShowLeaderBoardE += ShowLeaderboard;
        TTS_PlatformEvents.SubmitToLeaderboardE += SubmitToLeaderboard;
        TTS_PlatformEvents.LoginLeaderboardE += LoginLeaderboard;
        TTS_PlatformEvents.LoginAchievementE += LoginAchievement;
        TTS_PlatformEvents.ShowAchievementE += ShowAchievement;
        TTS_PlatformEvents.TriggerAchievementE += TriggerAchievement;
        TTS_PlatformEvents.AutenticateCloudSaveE += AutenticateCloudSave;
        TTS_PlatformEvents.CheckCloudSaveE += CheckCloudSave;
        TTS_PlatformEvents.DownloadCloudSaveE += DownloadCloudSave;
        TTS_PlatformEvents.UploadCloudSaveE += UploadCloudSave;
        TTS_PlatformEvents.InitTTGameServiceE += Init;
        TTS_PlatformEvents.GetGooglePlayLoginStateE += GetAchievementLoginState;
    }
    private void OnDisable()
    {
        TTS_PlatformEvents.LogOutGPGSE -= LogOut;
        TTS_PlatformEvents.ShowLeaderBoardE -= ShowLeaderboard;
        TTS_PlatformEvents.SubmitToLeaderboardE -= SubmitToLeaderboard;
        TTS_PlatformEvents.LoginLeaderboardE -= LoginLeaderboard;
        TTS_PlatformEvents.LoginAchievementE -= LoginAchievement;
        TTS_PlatformEvents.ShowAchievementE -= ShowAchievement;
        TTS_PlatformEvents.TriggerAchievementE -= TriggerAchievement;
        TTS_PlatformEvents.AutenticateCloudSaveE -= AutenticateCloudSave;
        TTS_PlatformEvents.CheckCloudSaveE -= CheckCloudSave;
        TTS_PlatformEvents.DownloadCloudSaveE -= DownloadCloudSave;
        TTS_PlatformEvents.UploadCloudSaveE -= UploadCloudSave;
        TTS_PlatformEvents.InitTTGameServiceE -= Init;
        TTS_PlatformEvents.GetGooglePlayLoginStateE -= GetAchievementLoginState;
    }
    void Init()
    {
        TTGameService.Init();
    }
    void LogIn(Action<bool> callback)
    {

    }
    void ShowLeaderboard()
    {
        TTGameService.Leaderboard.ShowView(
            result =>
            {
                if (result.IsSuccess)
                {
                    Debug.Log("success show LeaderBoard");
                }
                else if (result.IsCancelled)
                {
                    Debug.Log("leaderboard canceled");
                }
                else if (result.Error != null)
                {
                    Debug.Log(result.Error.Message);
                }
                else
                {
                    Debug.Log("??? action on show leaderboard");
                }
            }
        );
    }
    void SubmitToLeaderboard(string leaderboardID, int score)
    {
        TTGameService.Leaderboard.SubmitScore(
            leaderboardID,
            score,
            result =>
            {
                if (result.IsSuccess)
                {
                    Debug.Log("success submit score to leaderboard");
                }
                else if (result.Error != null)
                {
                    Debug.Log(result.Error.Message);
                }
            }
        );
    }
    void LoginLeaderboard(Action callback)
    {
        TTGameService.Leaderboard.Authenticate(
            result =>
            {
                if (result.IsSuccess)
                {
                    Debug.Log("success autenticate Leaderboard");
                }
                else if (result.IsAuthenticated)
                {
                    Debug.Log("already autenticated leaderboard");
                }
                else if (result.Error != null)
                {
                    Debug.Log(result.Error.Message);
                }
                else
                {
                    Debug.Log("??? on autenticate leaderboard");
                }
                Debug.Log("GPGS login " + TTGameService.Leaderboard.IsAuthenticated);
                if (callback != null)
                {
                    callback();
                }
            }
        );
    }

    void TriggerAchievement(string achievementKey)
    {
        TTGameService.Achievement.TriggerAchievement(
            achievementKey,
            result =>
            {
                if (result.IsSuccess)
                {
                    Debug.Log("success triggered achievement " + achievementKey);
                }
                else if (result.Error != null)
                {
                    Debug.Log(result.Error.Message);
                }
                else
                {
                    Debug.Log("??? action on trigger achievement");
                }
            }
        );
    }
    void LoginAchievement(Action callback)
    {
        TTGameService.Achievement.Authenticate(
            result =>
            {
                if (result.IsSuccess)
                {
                    Debug.Log("success login achievement");
                }
                else if (result.IsAuthenticated)
                {
                    Debug.Log("user already autenticated");
                }
                else if (result.Error != null)
                {
                    Debug.Log(result.Error.Message);
                }
                else
                {
                    Debug.Log("??? action on login achievement");
                }
                Debug.Log("GPGS is " + TTGameService.Achievement.IsAuthenticated);
                if (callback != null)
                {
                    callback();
                }
            }
        );
    }
    void ShowAchievement()
    {
        TTGameService.Achievement.ShowView(
            result =>
            {
                if (result.IsSuccess)
                {
                    Debug.Log("success show achievement");
                }
                else if (result.IsCancelled)
                {
                    Debug.Log("cancel show achievement");
                }
                else if (result.Error != null)
                {
                    Debug.Log(result.Error.Message);
                }
                else
                {
                    Debug.Log("??? action on show achievement");
                }
            }
        );
    }

    void AutenticateCloudSave()
    {
        TTGameService.CloudSave.Authenticate(
            result =>
            {
                if (result.IsSuccess)
                {
                    Debug.Log("Autenticate cloud save sucess");
                }
                else if (result.IsAuthenticated)
                {
                    Debug.Log("is already autenticate cloud save");
                }
                else if (result.Error != null)
                {
                    Debug.Log(result.Error.Message);
                }
                else
                {
                    Debug.Log("??? action on autenticate cloud save");
                }
            }
        );
    }

    void CheckCloudSave(string filename)
    {
        TTGameService.CloudSave.IsExist(
            filename, 
            result =>
            {
                if (result.IsSuccess)
                {
                    Debug.Log("Success check cloud save");
                    Debug.Log("file is " + result.IsExist);
                }
                else if (result.Error != null)
                {
                    Debug.Log(result.Error.Message);
                }
                else
                {
                    Debug.Log("??? action on check cloud save");
                }
            }
        );
    }

    void DownloadCloudSave(string filename)
    {
        TTGameService.CloudSave.Download(
            filename,
            result =>
            {
                if (result.IsSuccess)
                {
                    Debug.Log("Success download cloud save");
                    Debug.Log(result.Data);
                }
                else if (result.Error != null)
                {
                    Debug.Log(result.Error.Message);
                }
                else
                {
                    Debug.Log("??? action on download cloudsave");
                }
            }
        );
    }

    void UploadCloudSave(string filename, string data)
    {
        TTGameService.CloudSave.Upload(
            filename,
            data,
            result =>
            {
                if (result.IsSuccess)
                {
                    Debug.Log("success upload to cloudsave");
                }
                else if (result.Error != null)
                {
                    Debug.Log(result.Error.Message);
                }
                else
                {
                    Debug.Log("??? action on upload to cloudsave");
                }
            }
        );
    }

    void DeleteCloudSave(string filename)
    {
        TTGameService.CloudSave.Delete(
            filename,
            result =>
            {
                if (result.IsSuccess)
                {
                    Debug.Log("success delete cloudsave");
                }
                else if (result.Error != null)
                {
                    Debug.Log(result.Error.Message);
                }
                else
                {
                    Debug.Log("??? action on delete cloud save");
                }
            }
        );
    }

    void LogOut(Action callback = null)
    {
        GooglePlayGames.PlayGamesPlatform.Instance.SignOut(callback);
    }
    bool GetAchievementLoginState()
    {
        return TTGameService.Achievement.IsAuthenticated;
    }
    #endregion
}
