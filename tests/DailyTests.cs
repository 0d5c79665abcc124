/*
 * xUnit tests that boot the game to its main menu, drive it with player command lines and then
 * check the screen dump, the puzzle database, the stored save and the captured log. Each test that
 * needs the server copies the web folder into its own temporary directory through Web(), so a test
 * may rewrite the server's files without touching other tests. Boot clears the shared log before
 * starting the game, so a test sees only the messages of its own run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The content sync, the daily calendar and the event categories as the boot and main scenes join
/// them, with a copy of the stand-in server's folder (stubs/web) or none.
/// </summary>
public class DailyTests
{
	/// <summary>
	/// Static and shared by every test in the class; Boot empties it, and tests search it for lines
	/// such as "PlayDailyPuzzle".
	/// </summary>
	static readonly List<string> log = new List<string>();

	static DailyTests()
	{
		// Registered once per process by the static constructor, so the handler is not added again
		// for each test.
		Application.logMessageReceived += (text, stack, type) => log.Add(text);
	}

	/// <summary>
	/// A copy of stubs/web, so that a test may change the server's files.
	/// </summary>
	static string Web()
	{
		string repo = AppContext.BaseDirectory;
		// Walks up from the test output directory until it reaches the folder that contains
		// stubs/web.
		while (!Directory.Exists(Path.Combine(repo, "stubs", "web")))
			repo = Directory.GetParent(repo).FullName;
		string from = Path.Combine(repo, "stubs", "web");
		// The "N" format gives 32 hex digits without hyphens, so each call gets its own folder.
		string web = Path.Combine(Path.GetTempPath(), "tts-web-" + Guid.NewGuid().ToString("N"));
		foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
		{
			string to = Path.Combine(web, Path.GetRelativePath(from, file));
			// File.Copy does not create missing folders, so the target's folder is made first,
			// keeping the relative layout.
			Directory.CreateDirectory(Path.GetDirectoryName(to));
			File.Copy(file, to);
		}
		return web;
	}

	static string EventManifest(string web)
	{
		// The file the WWW stub serves for the event manifest URL, since the stub maps a URL's
		// host and path onto folders under the web folder.
		return Path.Combine(web, "cdn.example", "tts-trivia", "manifest", "Manifest_Event.txt");
	}

	/// <summary>
	/// Starts the game (a new save whose player has done the gameplay tutorial, or the last one)
	/// and runs it to the main menu.
	/// </summary>
	static void Boot(string web, bool sameSave = false)
	{
		log.Clear();
		// With sameSave the persistentDataPath left by the previous Boot is passed, so that save
		// and the content cached with it are read again; otherwise null is passed.
		Game.ToMainMenu(25, web, false, sameSave ? Application.persistentDataPath : null);
	}

	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			PlayerCommands.Run(line);
	}

	static bool Shows(string text)
	{
		// A plain substring test, so a bare name such as "Event_FestivalKuliner" matches any line
		// under that element.
		return PlayerCommands.Screen().Contains(text);
	}

	static string Ids(List<PuzzleCategoryModel> list)
	{
		List<string> ids = new List<string>();
		foreach (PuzzleCategoryModel category in list)
			ids.Add(category.category_id);
		// Space-joined in list order, for example "MAIN_001 MAIN_002".
		return string.Join(" ", ids);
	}

	static PlayerProgressModel Saved()
	{
		PlayerProgressModel progress = new PlayerProgressModel();
		// Reads from storage into a new model, so the result shows what was saved, not the
		// in-memory progress.
		progress.LoadData();
		return progress;
	}

	/// <summary>
	/// Three boots in a row: with the server, a third main category and the events arrive; without
	/// it but on the same save they are still there; without it on a new save only the two bundled
	/// main categories remain.
	/// </summary>
	[Fact]
	public void StartUpGetsTheServerOnlyCategoryThenFallsBackToTheCachedAndTheBundledManifests()
	{
		Boot(Web());
		PuzzleDatabase db = PuzzleDatabase.Instance;
		Assert.Equal("MAIN_001 MAIN_002 MAIN_003", Ids(db.MainPuzzles));
		Assert.Equal("EVENT_001 EVENT_002", Ids(db.EventPuzzles));
		Assert.True(Shows("MainCategory_02/category_name: \"Sains\""));

		// No web folder, so the WWW stub fails every URL with "Cannot resolve destination host".
		Boot(null, true);
		Assert.Equal("MAIN_001 MAIN_002 MAIN_003", Ids(PuzzleDatabase.Instance.MainPuzzles));
		Assert.Equal("EVENT_001 EVENT_002", Ids(PuzzleDatabase.Instance.EventPuzzles));

		Boot(null);
		Assert.Equal("MAIN_001 MAIN_002", Ids(PuzzleDatabase.Instance.MainPuzzles));
		Assert.Empty(PuzzleDatabase.Instance.EventPuzzles);
		// Without any event category the event panel shows the no-internet message.
		Run("click BtnPanel_Event", "wait 2");
		Assert.True(Shows("NoInternetInfo/Text"));
	}

	[Fact]
	public void APastDateUnlockedByVideoDownloadsItsChapterAndOpensItsPuzzle()
	{
		Boot(Web());
		Run("click BtnPanel_Daily", "wait 2");
		Assert.True(Shows("Day" + DateTime.Today.Day + "/_SelectedDateIndicator"));
		Assert.True(Shows("monthLabel: \"" + DateTime.Today.ToString("MMMM") + "\""));
		// Button_Prev is clicked until it disappears; the next assertion shows that happens at May
		// 2017.
		while (Shows("Button_Prev"))
			Run("click Button_Prev");
		Assert.True(Shows("monthLabel: \"May\"") && Shows("yearLabel: \"2017\""));

		Run("click Day15", "wait 1");
		Assert.True(Shows("Header_DAILY_UNLOCK_VIDEO"));
		Run("click yesButton", "wait 4");
		Assert.Equal("DAILY_000", PuzzleDatabase.Instance.currentSelectedCategory.category_id);
		// Day 15 gives index 14, so the index counts from zero.
		Assert.Equal(14, GameController.Instance.currentPuzzleIndexInItsCategory);
		Assert.True(MemoryCard.HasKey("DAILY_000"));
		// Dates are kept as DateTime.ToString() strings, so the expected value is formatted the
		// same way.
		Assert.Contains(new DateTime(2017, 5, 15).ToString(), Saved().unlocked_daily_dates);
		Assert.Equal(MAIN_SCREEN_NAMES.GAME_PLAY, UI_Controller.Instance.CurrentView);

		Run("click BtnBack", "wait 3");
		Assert.Equal(MAIN_SCREEN_NAMES.MAIN_MENU, UI_Controller.Instance.CurrentView);
	}

	[Fact]
	public void AChapterTheServerLacksIsNotYetThereAndEveryThirdAttemptOffersThePurchase()
	{
		Boot(Web());
		Run("click BtnPanel_Daily", "wait 2");
		while (!Shows("monthLabel: \"June\"") || !Shows("yearLabel: \"2017\""))
			Run("click Button_Prev");
		Run("click Day10", "wait 1", "click yesButton", "wait 2");
		// The log names the chapter and index the game asked for; the chapter is absent from the
		// web copy, so nothing is stored under its key.
		Assert.Contains(log, line => line.Contains("DAILY_001 puzzle index : 10"));
		Assert.True(Shows("belum tersedia"));
		Assert.False(MemoryCard.HasKey("DAILY_001"));

		// Day 11 offers the video and is declined; Day 12 is then the third attempt and offers the
		// purchase.
		Run("click okDialogButton", "wait 1", "click Day11", "wait 1", "click noButton", "wait 1", "click Day12", "wait 1");
		Assert.True(Shows("Header_DAILY_UNLOCK_IAP"));
		Run("click iapButton", "wait 2");
		Assert.False(Saved().IS_SUBSCRIBE_DAILY);
	}

	[Fact]
	public void EventsAreListedAFetchGetsANewCategoryAndALockedOneUnlocksThroughItsLink()
	{
		string web = Web();
		string manifest = File.ReadAllText(EventManifest(web));
		// Keeps only the second line of the manifest with its trailing comma removed and wraps it
		// in brackets, a one-entry JSON array, so the second event is missing until the full text
		// is written back.
		File.WriteAllText(EventManifest(web), "[" + manifest.Split('\n')[1].TrimEnd(',') + "]");
		Boot(web);
		Run("click BtnPanel_Event", "wait 2");
		Assert.True(Shows("Event_LiburanSekolah/eventDescription: \"Isi liburanmu"));
		Assert.False(Shows("Event_LiburanSekolah/timer_day: \"\""));
		Assert.False(Shows("Event_FestivalKuliner"));

		File.WriteAllText(EventManifest(web), manifest);
		// The refetch runs on later frames, so the loading screen shows at once and is gone after
		// the wait.
		Run("click btnFetch");
		Assert.True(Shows("LoadingScreen/Text"));
		Run("wait 2");
		Assert.Equal("EVENT_001 EVENT_002", Ids(PuzzleDatabase.Instance.EventPuzzles));
		Assert.True(Shows("Event_FestivalKuliner/eventName: \"Festival Kuliner\""));
		Assert.False(Shows("LoadingScreen"));

		Run("click Event_LiburanSekolah", "wait 1");
		Assert.True(Shows("Header_UNLOCK_EVENT_CATEGORY") && Shows("_EventLockInfo: \"Isi liburanmu"));
		// World.Printed captures what the click prints, where the link opening appears as an
		// OpenURL line.
		Assert.Contains("OpenURL https://www.example.com/", World.Printed(() => Run("click eventButton")));
		// The unlock is already saved right after the click, before the wait.
		Assert.Contains("EVENT_001", Saved().unlocked_category_id);
		Run("wait 2");
		Assert.Equal(MAIN_SCREEN_NAMES.LEVEL_SELECT, UI_Controller.Instance.CurrentView);
		Assert.True(Shows("category_title: \"Liburan Sekolah\""));
	}

	[Fact]
	public void TheEventOfferOnEnteringShowsTheEventThatItsButtonUnlocks()
	{
		string web = Web();
		PlayerProgressModel bought = new PlayerProgressModel();
		bought.IS_HAVE_STARTER_PACK = true;   // so the offer on entering is always the event's
		// SaveData runs after World.Fresh so the starter-pack flag lands in the save that
		// ToMainMenu is then given.
		string save = World.Fresh();
		bought.SaveData();
		Game.ToMainMenu(25, web, true, save);
		// Finds which event the offer shows by matching its description; Find returns null when
		// none matches, which the next assertion catches.
		PuzzleCategoryModel offered = PuzzleDatabase.Instance.EventPuzzles.Find(e => Shows("_EventLockInfo: \"" + e.category_description + "\""));
		Assert.NotNull(offered);
		Run("click eventButton", "wait 2");
		Assert.Equal(new List<string> { offered.category_id }, Saved().unlocked_category_id);
	}

	[Fact]
	public void TheActionButtonDoesNothingInAnotherMonthUntilADayIsPicked()
	{
		Boot(Web());
		// In the previous month no day is selected, so Button_Action does nothing; after
		// Button_Next the current month has today selected and the action starts a daily puzzle.
		Run("click BtnPanel_Daily", "wait 2", "click Button_Prev", "wait 1", "click Button_Action", "wait 2");
		Assert.False(Shows("Header_DAILY_UNLOCK_VIDEO"));
		Assert.Equal(MAIN_SCREEN_NAMES.MAIN_MENU, UI_Controller.Instance.CurrentView);
		Assert.DoesNotContain(log, line => line.Contains("PlayDailyPuzzle"));
		Run("click Button_Next", "wait 1", "click Button_Action", "wait 3");
		Assert.Contains(log, line => line.Contains("PlayDailyPuzzle"));
	}
}
