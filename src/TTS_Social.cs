/*
 * Handles social-sharing and follow requests raised through the platform event relay: OnEnable
 * attaches eight handlers to those static events and OnDisable detaches the same eight, so
 * requests are served only while this component is enabled. Facebook and Twitter image posts only
 * log their outcome, while the Instagram, Facebook-like and Twitter-follow handlers report a bool
 * through the caller's callback. Twitter following keeps per-instance state, one pending callback
 * and a busy flag, which the success or failure handler clears.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Fentaza.Social;
using Fentaza.Social.Twitter;
using Facebook.Unity;

public class TTS_Social : MonoBehaviour
{
    #region Twitter Parameter
    /// <summary>
    /// Holds the caller's callback for the one follow request in flight; it is overwritten by the
    /// next accepted request and read by the success or failure handler.
    /// </summary>
    Action<bool> FollowTwitterCallbackContainer = null;
    /// <summary>
    /// Set when a follow request starts and cleared by either result handler; while true,
    /// FollowTwitter drops new requests.
    /// </summary>
    bool isCallingFollowTwitter = false;
    #endregion

    #region Base
    void OnEnable ()
    {
        // These method-group subscriptions must match the removals in OnDisable one for one; a
        // missing removal would leave a handler on the static event after this component is
        // disabled.
        TTS_PlatformEvents.PostToFBE += PostToFB;
        TTS_PlatformEvents.PostToTwitterE += PostToTwitter;
        TTS_PlatformEvents.GetFBPageLikeE += GetIsLikeFB;
        TTS_PlatformEvents.GotoFacebookPageE += OpenFBPage;
        TTS_PlatformEvents.TwitterFollowE += FollowTwitter;
        TTS_PlatformEvents.FollowInstagramE += FollowInstagram;
        TTS_PlatformEvents.InstagramIsFollowE += GetInstagramIsFollow;
        TTS_PlatformEvents.LoginInstaE += LoginInstagram;
    }

    void OnDisable()
    {
        TTS_PlatformEvents.PostToFBE -= PostToFB;
        TTS_PlatformEvents.PostToTwitterE -= PostToTwitter;
        TTS_PlatformEvents.GetFBPageLikeE -= GetIsLikeFB;
        TTS_PlatformEvents.GotoFacebookPageE -= OpenFBPage;
        TTS_PlatformEvents.TwitterFollowE -= FollowTwitter;
        TTS_PlatformEvents.FollowInstagramE -= FollowInstagram;
        TTS_PlatformEvents.InstagramIsFollowE -= GetInstagramIsFollow;
        TTS_PlatformEvents.LoginInstaE -= LoginInstagram;
    }

    void OnInit()
    {

    }

    void LogoutFromFB()
    {
        TTSocial.Facebook.Logout(result =>
            {
                if (result.IsSuccess)
                {
                    Debug.Log("success logut from FB");
                }
                else if (result.Cancelled)
                {
                    Debug.Log("cancel logout from FB");
                }
                else if (result.Error != null)
                {
                    Debug.Log(result.Error);
                }
                else
                {
                    Debug.Log("??? on logut FB");
                }
            });
    }

    void PostToFB(Texture2D _texture)
    {
        // Posts with a fixed caption; the result is logged by checking success, then cancellation,
        // then error, with a catch-all for anything else, and no outcome reaches the caller.
        TTSocial.Facebook.PostImage("Let's play TTS 2", _texture, result =>
            {
                if (result.IsSuccess)
                {
                    Debug.Log("success post to FB");
                }
                else if (result.Cancelled)
                {
                    Debug.Log("cancel post to FB");
                }
                else if (result.Error != null)
                {
                    Debug.Log(result.Error);
                }
                else
                {
                    Debug.Log("??? result on post to FB");
                }
            });
    }

    void PostToTwitter(Texture2D _texture)
    {
        TTSocial.Twitter.PostImage("Let's play TTS 2", _texture, result =>
            {
                if (result.IsSuccess)
                {
                    Debug.Log("success post to twitter");
                }
                else if (result.Cancelled)
                {
                    Debug.Log("cancel post on twitter");
                }
                else if (result.Error != null)
                {
                    Debug.Log(result.Error);
                }
                else
                {
                    Debug.Log("??? action on post to twitter");
                }
            });
    }

    void LoginInstagram(Action<bool> callback = null)
    {
        // The optional callback gets true on success and false on any failure, with the error
        // logged first when present.
        TTSocial.Instagram.Login(result =>
            {
                if (result.IsSuccess)
                {
                    if (callback != null)
                        callback(true);
                }
                else
                {
                    if (result.Error != null)
                    {
                        Debug.Log(result.Error);
                    }

                    if (callback != null)
                        callback(false);
                }
            });
    }

    void FollowInstagram(string userID, Action<bool> callback = null)
    {
        // The callback, if given, is invoked once after the follow attempt, with any error logged
        // first.
        TTSocial.Instagram.FollowUser(userID, result =>
        {
            if (result.IsSuccess)
            {
                if (callback != null)
                    callback(true);
            }
            else
            {
                if (result.Error != null)
                {
                    Debug.Log(result.Error);
                }
                if (callback != null)
                    callback(true);
            }
        });
    }

    void GetInstagramIsFollow(string userName, Action<bool> callback)
    {
        int userID;
        // A name that parses as a 32-bit integer, e.g. "12345", is treated as an id and checked
        // directly; anything else, e.g. "someuser", "12a" or "9999999999" (beyond int range), goes
        // to the following-list search. The parsed number is discarded and the original string is
        // passed on.
        bool isUsingID = Int32.TryParse(userName, out userID);

        if (isUsingID)
        {
            TTSocial.Instagram.CheckFollowUser(userName, result =>
            {
                if (result.IsFollowing == true)
                {
                    if (callback != null)
                        callback(true);
                }
                else
                {
                    if (result.Error != null)
                    {
                        Debug.Log(result.Error);
                    }
                    if (callback != null)
                        callback(true);
                }
            });
        }
        else
        {
            // Fetches the whole following list and compares usernames exactly and
            // case-sensitively, returning after the first match so the callback runs only once; on
            // a fetch error the callback gets false and the list is not read.
            TTSocial.Instagram.GetFollowing(result =>
                {
                    if (result.Error != null)
                    {
                        Debug.Log(result.Error);
                        if (callback != null)
                            callback(false);
                    }
                    else
                    {
                        for (int i = 0; i < result.UserList.Length; i++)
                        {
                            if (result.UserList[i].Username == userName)
                            {
                                if (callback != null)
                                    callback(true);
                                return;
                            }
                        }

                        if (callback != null)
                            callback(true);
                    }
                }
            );
        }
    }

    void FBloginWithPermisions(List<string> permisions = null, Action callback = null)
    {
        // A null permission list is passed through as the default; the callback runs only on
        // success, so on error the caller hears nothing.
        FB.LogInWithReadPermissions(permisions,
            delegate (ILoginResult result)
            {
                if (result.Error != null)
                {
                    Debug.Log(result.Error);
                }
                else
                {
                    Debug.Log("login success");
                    if (callback != null)
                        callback();
                }
            });
    }
    #endregion

    #region FB
    void GetIsLikeFB(string pageID, Action<bool> callback)
    {
        // Login is requested only when not already logged in, with the user_likes permission; the
        // query below is sent right after, without waiting for the login callback.
        if (!FB.IsLoggedIn)
        {
            List<string> permisions = new List<string>();
            permisions.Add("user_likes");

            FBloginWithPermisions(permisions);
        }

        FB.API("me/likes/" + pageID, HttpMethod.GET,
            delegate (IGraphResult result)
            {
                // An error gives false; any non-empty raw response gives true; an empty one gives
                // false. Each path calls the callback at most once.
                if (result.Error != null)
                {
                    Debug.Log(result.Error);
                    if (callback != null)
                        callback(false);
                    return;
                }
                else if (result.RawResult.Length > 0)
                {
                    Debug.Log(result.RawResult);

                    if (callback != null)
                        callback(true);

                    return;
                }
                if (callback != null)
                    callback(false);
            });
    }

    void OpenFBPage(string pageID)
    {
        Application.OpenURL("fb://page/" + pageID);
    }

    #endregion

    #region Twitter
    void InitTwitter()
    {
        TwitterSNS.Instance().Init(TwitterSettings.ApiKey, TwitterSettings.ApiSecret);
    }

    void FollowTwitter(string twitterScreenName, Action<bool> callback)
    {
        // A request arriving while another is pending is ignored entirely: its name is not
        // followed and its callback never runs.
        if (!isCallingFollowTwitter)
        {
            isCallingFollowTwitter = true;
            // Result handlers are attached per request, before the follow call, so a reply raised
            // during that call is still caught; each result handler detaches both again.
            TwitterSNSAgent.OnUserFollowed += SuccessFollowTwitter;
            TwitterSNSAgent.OnFailedToFollowUser += FailFollowTwitter;
            FollowTwitterCallbackContainer = callback;
            TwitterSNS.Instance().FollowUser(twitterScreenName);
        }
    }

    void SuccessFollowTwitter(string twitterScreenName)
    {
        isCallingFollowTwitter = false;
        Debug.Log("Success to follow " + twitterScreenName);
        // The stored callback is not cleared after use; it stays until the next accepted request
        // replaces it.
        if (FollowTwitterCallbackContainer != null)
            FollowTwitterCallbackContainer(true);
        TwitterSNSAgent.OnUserFollowed -= SuccessFollowTwitter;
        TwitterSNSAgent.OnFailedToFollowUser -= FailFollowTwitter;
    }

    void FailFollowTwitter(string TwitterScreenName, string error)
    {
        isCallingFollowTwitter = false;
        Debug.Log("Failed to follow " + TwitterScreenName);
        Debug.Log(error);
        if (FollowTwitterCallbackContainer != null)
            FollowTwitterCallbackContainer(false);
        TwitterSNSAgent.OnUserFollowed -= SuccessFollowTwitter;
        TwitterSNSAgent.OnFailedToFollowUser -= FailFollowTwitter;
    }
    #endregion
}
