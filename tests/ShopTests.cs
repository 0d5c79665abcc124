/*
 * Drives the shop, the starter offer, the free-hint video and the news carousel through clicks and
 * timed runs of the engine loop. It then checks the player progress model, the pop dialog
 * controller's state, and analytic or printed output. Every test starts from Menu, which boots
 * through Game.ToMainMenu with 20 keys and finished tutorials, so keys and hints are compared with
 * their values just after entering. Purchases fail unless TTIAP.SetTestPurchaseSucceeds(true) is
 * called first, because World.Fresh resets that flag to false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Fentaza.IAP;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Resolves the stubs/web folder four levels above the test binaries. Passing it to Menu makes
	/// the news come from that folder.
	/// </summary>
	static readonly string Web = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/web"));

	/// <summary>
	/// The main menu reached from the boot scene as the player does, with a save whose player has
	/// done the gameplay tutorial (and the main menu's, for the starter offer).
	/// </summary>
	static PlayerProgressModel Menu(bool starterOffer = false, string web = null, string save = null)
	{
		// starterOffer is passed as mainTutorialDone. True marks the main menu tutorial as done,
		// which lets the starter pack dialog open on entering.
		return Game.ToMainMenu(20, web, starterOffer, save);
	}

	static T Get<T>(string path) where T : Component
	{
		return PlayerCommands.Find(path).GetComponent<T>();
	}

	/// <summary>
	/// The two-second run lets the dialog open before yesButton is clicked. The one-second run then
	/// lets the purchase result apply.
	/// </summary>
	static void Buy(string item)
	{
		PlayerCommands.Click(item);
		EngineLoop.Run(2);
		PlayerCommands.Click("yesButton");
		EngineLoop.Run(1);
	}

	[Fact]
	public void AShopItemAsksAndTheUnpaidPurchaseAddsNoKeys()
	{
		PlayerProgressModel progress = Menu();
		int keys = progress.current_keys;
		PlayerCommands.Click("TopBar/BtnShop");
		EngineLoop.Run(2);
		PlayerCommands.Click("Item_key_26");
		EngineLoop.Run(2);
		UI_Pop_PopDialog_Controller pop = UI_Pop_PopDialog_Controller.Instance;
		Assert.Equal(POP_TYPE.DIALOG_SHOP, pop.DebugCurrentPopType);
		Assert.Equal(GameParam.GetDialog_IAP((int)ItemIDEnum.key_26), pop._shopLabel.text);
		Assert.Equal("shop_hint_03", pop._shopSprite.spriteName);
		PlayerCommands.Click("yesButton");
		EngineLoop.Run(1);
		// Keys are unchanged because World.Fresh left test purchases set to fail.
		Assert.Equal(keys, progress.current_keys);
		Assert.False(pop.LoadingScreen.activeSelf);
		Assert.False(pop.isPopDialogShowed);
	}

	[Fact]
	public void APaidPurchaseAddsTheItemsKeysEachTimeAndCountsTheRepeat()
	{
		PlayerProgressModel progress = Menu();
		string t10 = GameParam.GetAnalyticName(GAME_ANALYTIC.T10_IAP);
		List<string> queued = new List<string>();
		// Records repeatBuyCount and earnedKeys for each T10 event. The expected "1 70" then "2
		// 70" shows that the count rises with each purchase while the keys earned stay at 70.
		UI_Event.OnDebugAnalyticE += (name, data) => { if (name == t10) queued.Add(data["repeatBuyCount"] + " " + data["earnedKeys"]); };
		int keys = progress.current_keys;
		PlayerCommands.Click("TopBar/BtnShop");
		EngineLoop.Run(2);
		TTIAP.SetTestPurchaseSucceeds(true);
		Buy("Item_key_70");
		Buy("Item_key_70");
		// Two key_70 purchases add 70 + 70 = 140 keys.
		Assert.Equal(keys + 140, progress.current_keys);
		Assert.Equal(2, TTS_PlatformEvents.GetBuyItemCount((int)ItemIDEnum.key_70));
		Assert.Equal(new[] { "1 70", "2 70" }, queued);
		Assert.False(UI_Pop_PopDialog_Controller.Instance.LoadingScreen.activeSelf);
	}

	[Fact]
	public void TheFreeHintsButtonGivesHintsAfterAVideo()
	{
		PlayerProgressModel progress = Menu();
		int hints = progress.current_hints;
		PlayerCommands.Click("TopBar/BtnShop");
		EngineLoop.Run(2);
		PlayerCommands.Click("btnVideo");
		EngineLoop.Run(1);
		// No purchase flag is needed here, since the video path grants SHOP_FREE_HINT_VALUE hints
		// after one frame.
		Assert.Equal(hints + GameParam.SHOP_FREE_HINT_VALUE, progress.current_hints);
	}

	[Fact]
	public void TheStarterPackIsOfferedOnEnteringTheMainMenuAndBuysTheBiggestPack()
	{
		// With the main menu tutorial marked done, the starter pack dialog is already open when
		// Menu returns.
		PlayerProgressModel progress = Menu(true);
		UI_Pop_PopDialog_Controller pop = UI_Pop_PopDialog_Controller.Instance;
		Assert.True(pop.isPopDialogShowed);
		Assert.Equal(POP_TYPE.DIALOG_SHOP, pop.DebugCurrentPopType);
		Assert.Equal(GameParam.GetDialog_StarterPack, pop._shopLabel.text);
		int keys = progress.current_keys;
		TTIAP.SetTestPurchaseSucceeds(true);
		PlayerCommands.Click("yesButton");
		EngineLoop.Run(1);
		// Confirming the starter pack grants the amount of the key_150 item.
		Assert.Equal(keys + GameParam.GetKeyAmount((int)ItemIDEnum.key_150), progress.current_keys);
	}

	/// <summary>
	/// Collects the titles of news pages 0 to 3 in order.
	/// </summary>
	static string[] Titles()
	{
		string[] titles = new string[4];
		for (int i = 0; i < 4; i++)
		{
			titles[i] = Get<UILabel>("News/Page" + i + "/newsTitle").text;
		}
		return titles;
	}

	[Fact]
	public void NewsComeFromTheWebThenTheCacheThenTheBundledManifest()
	{
		// Page 0 holds the same daily entry for all three sources, and page 1 must name one of the
		// event categories loaded into the puzzle database.
		Menu(web: Web);
		string daily = "Download Puzzle Harian Untuk Bulan Ini";
		string eventName = Get<UILabel>("News/Page1/newsTitle").text;
		Assert.Contains(PuzzleDatabase.Instance.EventPuzzles, e => e.category_name == eventName);
		string[] web = { daily, eventName, "Kategori baru: Sains!", "Event Liburan Sekolah telah hadir" };
		Assert.Equal(web, Titles());
		// Keeps this run's save folder so the offline entry below can read its cached manifest and
		// images.
		string save = Application.persistentDataPath;
		string image = GameParam.DownloadedImageURL + "https:--assets.example-tts-trivia-news-news_sains.png";
		Assert.True(File.Exists(image));
		Sprite loaded = Get<UI2DSprite>("News/Page2/newsImage").sprite2D;
		// A texture wider than one pixel shows that the downloaded image was loaded into the
		// sprite.
		Assert.True(loaded != null && loaded.texture.width > 1);

		// auto-pan: the next page comes on screen after five seconds
		Assert.Equal(0, PlayerCommands.Find("News/Page1").transform.localPosition.x);
		// Five seconds of auto-pan moves Page2 to x = 0, where Page1 sat.
		EngineLoop.Run(5);
		Assert.Equal(0, PlayerCommands.Find("News/Page2").transform.localPosition.x);

		// More pans bring Page3 and then Page0 on screen. Clicking Page3 prints the opened URL,
		// and clicking Page0 opens the daily unlock dialog.
		string log = World.Printed(() =>
		{
			EngineLoop.Run(5);
			Assert.True(PlayerCommands.Click("News/Page3"));
			EngineLoop.Run(5);
			Assert.True(PlayerCommands.Click("News/Page0"));
			EngineLoop.Run(2);
		});
		Assert.Contains("[Application] OpenURL https://www.example.com/tokobukupintar/promo-liburan", log);
		Assert.Equal(POP_TYPE.DAILY_UNLOCK_IAP, UI_Pop_PopDialog_Controller.Instance.DebugCurrentPopType);

		// offline: the cached manifest and images
		Menu(save: save);
		// Only pages 2 and 3 are compared with the web titles, because page 0 is the fixed daily
		// entry and page 1 depends on the loaded event categories.
		Assert.Equal(web[2..], Titles()[2..]);
		Assert.True(Get<UI2DSprite>("News/Page2/newsImage").sprite2D != null);

		// A new save with no web folder leaves only the bundled manifest.
		Menu();
		Assert.Equal(new[] { daily, "Selamat datang di TTS Trivia!", "Main setiap hari, kumpulkan kunci", "Ikuti kami di Instagram" }, Titles());
	}

	[Fact]
	public void ANewsItemConfiguredInTheFrameItIsMadeKeepsItsCallback()
	{
		Menu();
		GameObject page = PlayerCommands.Find("News/Page0");
		// The cloned page is configured in the same frame it is created. Running a frame
		// afterwards checks that its start-up does not drop the callback.
		TTS_NewsItem item = UnityEngine.Object.Instantiate(page, page.transform.parent).GetComponent<TTS_NewsItem>();
		bool pressed = false;
		item.SetNews_Local(null, "Berita baru", () => pressed = true);
		EngineLoop.Run(1);
		// Invokes the button's onClick delegates directly rather than through a click.
		EventDelegate.Execute(item.thisButton.onClick);
		Assert.True(pressed);
	}
}
