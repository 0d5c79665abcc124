/*
 * Runs the platform listeners that the boot scene sets up, through TTS_PlatformEvents calls and
 * the scene's buttons. Sent analytics and every log line are collected in static lists that are
 * filled by handlers attached once and cleared by each Boot. Boot either wipes the save or keeps
 * it, so one test can run two sessions over the same data. Results are checked through the
 * collected analytics, the log text, and callbacks counted in locals.
 */
using System.Collections.Generic;
using System.Globalization;
using Fentaza.GameService;
using Fentaza.NativeNotification;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The platform listeners as the boot scene joins them, driven through TTS_PlatformEvents and the
/// boot scene's buttons. The boot sequence is left waiting at the disclaimer (a fresh save), so
/// each test starts the core itself, as TTST_SceneManager does after it.
/// </summary>
public class ServicesTests
{
	/// <summary>
	/// names and fields are filled together, so index i in one matches index i in the other.
	/// </summary>
	static readonly List<string> names = new List<string>();
	static readonly List<Dictionary<string, object>> fields = new List<Dictionary<string, object>>();
	static readonly List<string> log = new List<string>();

	static ServicesTests()
	{
		// The static constructor runs once, so the handlers are attached a single time across all
		// tests.
		UI_Event.OnDebugAnalyticE += (name, data) => { names.Add(name); fields.Add(data); };
		Application.logMessageReceived += (text, stack, type) => log.Add(text);
	}

	/// <summary>
	/// Loads the boot scene and runs it past GameController.LoadPlayerData (4.4 s in).
	/// </summary>
	static void Boot(bool fresh = true)
	{
		if (fresh)
			World.Fresh();
		else
			EngineLoop.Reset();
		names.Clear();
		fields.Clear();
		log.Clear();
		Scenes.RegisterAll();
		SceneManager.LoadScene(0);
		EngineLoop.Run(5);
	}

	static Dictionary<string, object> Sent(string name)
	{
		// The last send wins when an event repeats.
		int i = names.LastIndexOf(name);
		Assert.True(i >= 0, name + " was not sent");
		return fields[i];
	}

	[Fact]
	public void AnAnalyticWaitsForTheCoreAndCarriesTheBaseFields()
	{
		Boot();
		// An analytic pushed before the core starts is held back. It goes out only after
		// InitTTCore, carrying the base fields.
		UI_Event.PushAnalytic(GAME_ANALYTIC.T02_CLICK_LOG, new Dictionary<string, object> { { "buttonName", "X" } });
		EngineLoop.Run(3);
		Assert.Empty(names);

		TTS_PlatformEvents.InitTTCore();
		EngineLoop.Run(1.1f);
		Dictionary<string, object> click = Sent("clickLog");
		Assert.Equal("X", click["buttonName"]);
		foreach (string key in new[] { "UTC", "logTime", "eventCounter", "dayCount", "sessionCount", "playIdentifier", "completedLevel" })
			Assert.True(click.ContainsKey(key), key);
		Assert.Contains("initKadosaku", names);
	}

	/// <summary>
	/// The device's language changes between the two sessions, as the saved session date must read
	/// back in any culture.
	/// </summary>
	[Fact]
	public void TheAnalyticCountersSurviveAReload()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// The first session runs in id-ID and the second in en-US, and the finally restores the
		// culture even if Boot throws.
		CultureInfo.CurrentCulture = new CultureInfo("id-ID");
		Boot();
		TTS_PlatformEvents.InitTTCore();
		TTS_PlatformEvents.PushAnalyticT3(false);
		EngineLoop.Step();
		Assert.Equal(1, Sent("startPlay")["playIdentifier"]);
		Assert.Equal(1, Sent("startPlay")["sessionCount"]);

		CultureInfo.CurrentCulture = new CultureInfo("en-US");
		try { Boot(false); }
		finally { CultureInfo.CurrentCulture = culture; }
		TTS_PlatformEvents.InitTTCore();
		EngineLoop.Step();
		Dictionary<string, object> next = Sent("initKadosaku");
		Assert.Equal(1, next["playIdentifier"]);
		// In the second session, sessionCount rises to 2 while playIdentifier stays 1, and
		// dayCount stays 0 because it is the same day.
		Assert.Equal(2, next["sessionCount"]);
		Assert.Equal(0, next["dayCount"]);
		Assert.Equal(1, next["eventCounter"]);
	}

	[Fact]
	public void TheSettingsGooglePlayButtonSignsInAndOut()
	{
		Game.ToMainMenu(20);
		// Signing out first makes the first click a sign-in.
		TTS_PlatformEvents.LogOutGPGS(null);
		Game.Click("BtnSettings");
		Game.Click("googleplayButon");
		Assert.Contains("googlePlayBtnLabel: \"Google Play Sign-Out\"", Game.Screen());
		Assert.True(TTS_PlatformEvents.GetGooglePlayLoginState());
		Game.Click("googleplayButon");
		Assert.Contains("googlePlayBtnLabel: \"Google Play Sign-In\"", Game.Screen());
		Assert.False(TTS_PlatformEvents.GetGooglePlayLoginState());
	}

	[Fact]
	public void LeaderboardAndCloudSaveCallsReachTheGameServices()
	{
		Boot();
		TTS_PlatformEvents.LogOutGPGS(null);
		TTS_PlatformEvents.LoginLeaderboard(null);
		TTS_PlatformEvents.UploadCloudSave("progress", "{\"keys\":7}");
		TTS_PlatformEvents.CheckCloudSave("progress");
		TTS_PlatformEvents.DownloadCloudSave("progress");
		TTS_PlatformEvents.SubmitToLeaderboard("best", 40);
		Assert.Contains("file is True", log);
		Assert.Contains("{\"keys\":7}", log);
		Assert.Contains("success submit score to leaderboard", log);
	}

	[Fact]
	public void SocialCallsAnswerTheCallerWithTheServicesAnswer()
	{
		Boot();
		List<string> answers = new List<string>();
		TTS_PlatformEvents.GetFBPageLike("tts", liked => answers.Add("like " + liked));
		TTS_PlatformEvents.TwitterFollow("tts", ok => answers.Add("twitter " + ok));
		TTS_PlatformEvents.LoginInsta(ok => answers.Add("insta " + ok));
		TTS_PlatformEvents.FollowInstagram("123", ok => answers.Add("follow " + ok));
		TTS_PlatformEvents.InstagramIsFollow("123", ok => answers.Add("123 " + ok));
		TTS_PlatformEvents.PostToFB(null);
		TTS_PlatformEvents.GotoFacebookPage("tts");
		// The callbacks run before the calls return, in call order, and only the page-like answer
		// is False.
		Assert.Equal(new[] { "like False", "twitter True", "insta True", "follow True", "123 True" }, answers);
		Assert.Contains("success post to FB", log);
	}

	[Fact]
	public void KadoSakuStartsWithTheCoreAndShowsAReadyReward()
	{
		Boot();
		SceneKit.Fill(new GameObject("Pop").AddComponent<UI_Pop_PopDialog_Controller>());
		TTS_PlatformEvents.InitTTCore();
		EngineLoop.Run(4);
		Assert.Contains("initKadosaku", names);
		Assert.True(TTS_PlatformEvents.IsKadoSakuRewardReady());

		int rewarded = 0;
		// The reward callback runs once, the reward is no longer ready, and it becomes ready again
		// after 4.5 s.
		TTS_PlatformEvents.ShowKadoSaku(() => rewarded++, null);
		EngineLoop.Step();
		Assert.Equal(1, rewarded);
		Assert.Equal("SUCCESS_GIVEREWARD", Sent("kadosaku")["feedbackKS"]);
		Assert.False(TTS_PlatformEvents.IsKadoSakuRewardReady());
		EngineLoop.Run(4.5f);
		Assert.True(TTS_PlatformEvents.IsKadoSakuRewardReady());
	}

	[Fact]
	public void PauseSchedulesTheEnergyNotificationAndResumeClearsIt()
	{
		Boot();
		// Clearing before the core starts means only the notification scheduled by the pause is
		// counted.
		TTNativeNotification.CancelAllScheduledNotification();
		TTS_PlatformEvents.InitTTCore();
		EngineLoop.SendApplicationPause(true);
		EngineLoop.Step();
		Assert.Equal((int)NativeNotifID.ENERGY, Assert.Single(TTNativeNotification.Scheduled).Id);
		EngineLoop.SendApplicationPause(false);
		EngineLoop.Step();
		Assert.Empty(TTNativeNotification.Scheduled);
	}

	[Fact]
	public void TheLineButtonSignsInKeepsTheLoginAndStartsTheGame()
	{
		Boot();
		int started = 0;
		GameEvents.ActionHandler start = () => started++;
		GameEvents.onGoToGameplayTutorialE += start;
		Game.Click("BtnDisclaimer");
		EngineLoop.Run(8);
		Assert.True(PlayerCommands.Click("BtnLineLogin"));
		EngineLoop.Run(1);
		// The handler is removed because the static event would keep it for later tests.
		GameEvents.onGoToGameplayTutorialE -= start;
		Assert.Equal(1, started);
		PlayerSettingsModel saved = new PlayerSettingsModel();
		saved.LoadData();
		Assert.True(saved.isLoginLine);
	}

	static string Sound()
	{
		// The most recent mute state in the log is the one that counts.
		return log.FindLast(line => line == "[Audio] Mute" || line == "[Audio] Unmute");
	}

	[Fact]
	public void AdsAnswerTheCallerOnceAndLeaveTheSoundOn()
	{
		Boot();
		TTS_PlatformEvents.InitTTCore();
		TTS_PlatformEvents.PlatformCache();
		EngineLoop.Run(6);
		int completed = 0;
		// The interstitial answers its caller once, immediately.
		UI_Event.ShowIntersitialAds(() => completed++);
		Assert.Equal(1, completed);

		UI_Event.ShowVideoAds(SourceAdsEnum.ADS_FREEHINT);
		Assert.Contains("[Ads] RewardedVideo watched to the end", log);
		Assert.Equal("[Audio] Unmute", Sound());

		// A second video that is not ready does not call the callback and leaves the sound
		// unmuted.
		UI_Event.ShowVideoAds(SourceAdsEnum.ADS_FREEHINT, () => completed++);
		Assert.Contains("REWARDED VIDEO IS NOT READY!!", log);
		Assert.Equal("[Audio] Unmute", Sound());
		Assert.Equal(1, completed);
	}

	[Fact]
	public void ACancelledGooglePlaySignInStillAnswersTheCaller()
	{
		Boot();
		TTS_PlatformEvents.LogOutGPGS(null);
		int answered = 0;
		// The finally turns the cancel off, so later tests sign in normally. Both callers are
		// still answered, and no login is kept.
		TTGameService.SetTestSignInCancelled(true);
		try
		{
			TTS_PlatformEvents.LoginLeaderboard(() => answered++);
			TTS_PlatformEvents.LoginAchievement(() => answered++);
		}
		finally { TTGameService.SetTestSignInCancelled(false); }
		Assert.Equal(2, answered);
		Assert.False(TTS_PlatformEvents.GetGooglePlayLoginState());
	}
}
