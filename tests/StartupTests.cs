/*
 * Boots from scene 0 and checks the splash, disclaimer and loading sequence into the Main scene.
 * It also checks how the bundled main manifest and any saved categories seed PuzzleDatabase, and
 * that an event category that cannot be fetched is dropped. Tests that seed MemoryCard do so
 * between World.Fresh and LoadScene, so the boot reads that data. The frame counts 6 and 8 cover
 * the splash and the loading after the disclaimer.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartupTests
{
	static void Boot(string web = null)
	{
		World.Fresh(web);
		Scenes.RegisterAll();
		SceneManager.LoadScene(0);
	}

	[Fact]
	public void TheBootSceneGoesThroughTheDisclaimerAndLoadingToTheStartScreen()
	{
		Boot();
		// Six frames play the logo sound and reach the disclaimer.
		Assert.Contains("[Audio] Play sfx_splash_tt_logo", World.Printed(() => EngineLoop.Run(6)));
		Assert.Contains("Disclaimer/BtnDisclaimer", Game.Screen());
		Assert.DoesNotContain("StartScreen/BtnStart", Game.Screen());
		// The start button is not yet active, so Click returns false.
		Assert.False(PlayerCommands.Click("BtnStart"));
		Game.Click("BtnDisclaimer");
		EngineLoop.Run(8);
		string screen = Game.Screen();
		Assert.Contains("Boot/UI/StartScreen/BtnStart", screen);
		Assert.DoesNotContain("BtnDisclaimer", screen);
		Assert.Equal("Main", SceneManager.GetActiveScene().name);
		Assert.True(GameController.Instance.player_progress.IS_AGREE_TO_DISCLAIMER);
		// Loading writes both the saved category database and the stored main manifest.
		Assert.True(MemoryCard.HasKey("GlobalPuzzleKey"));
		Assert.True(MemoryCard.HasKey("local_manifest_main"));
	}

	[Fact]
	public void WithNoWebFolderTheBundledManifestListsTheMainCategories()
	{
		Boot();
		EngineLoop.Run(6);
		Game.Click("BtnDisclaimer");
		EngineLoop.Run(8);
		// With no web folder, the bundled LocalMainManifest.txt is stored and each of its entries
		// becomes one main category, in the same order.
		List<PuzzleManifest> manifest = JsonConvert.DeserializeObject<List<PuzzleManifest>>(World.Data("LocalMainManifest.txt"));
		Assert.Equal(manifest.Count, PuzzleDatabase.Instance.MainPuzzles.Count);
		Assert.Equal(manifest[0].FILE_ID, PuzzleDatabase.Instance.MainPuzzles[0].category_id);
		Assert.Empty(PuzzleDatabase.Instance.EventPuzzles);
		Assert.Equal(World.Data("LocalMainManifest.txt"), MemoryCard.GetString("local_manifest_main"));
	}

	[Fact]
	public void TheBundledCategoriesSeedTheDatabaseOnlyWhenNoneIsSaved()
	{
		// Seeds a saved database with a renamed MAIN_001. Its name surviving shows that the
		// bundled data did not overwrite it, and the TUTORIAL category is not added.
		World.Fresh();
		PuzzleCategoryModel saved = JsonConvert.DeserializeObject<PuzzleCategoryModel>(World.Data("MAIN_001.txt"));
		saved.category_name = "Tersimpan";
		MemoryCard.SetString("GlobalPuzzleKey", JsonConvert.SerializeObject(new Dictionary<string, PuzzleCategoryModel>
		{
			{ "MAIN_001", saved },
			{ "MAIN_002", JsonConvert.DeserializeObject<PuzzleCategoryModel>(World.Data("MAIN_002.txt")) }
		}));
		Scenes.RegisterAll();
		SceneManager.LoadScene(0);
		EngineLoop.Run(6);
		Game.Click("BtnDisclaimer");
		EngineLoop.Run(8);
		Assert.Equal("Tersimpan", PuzzleDatabase.Instance.MainPuzzles[0].category_name);
		Assert.False(PuzzleDatabase.Instance.GLOBAL_PUZZLE_DATABASE.ContainsKey("TUTORIAL"));
	}

	[Fact]
	public void AnEventCategoryThatCannotBeFetchedIsLeftOutOfTheLoadAndTheReload()
	{
		// With no web folder, EVENT_009 cannot be fetched.
		string manifest = "[{\"FILE_ID\":\"EVENT_009\",\"DETAILS\":\"\"}]";
		World.Fresh();
		MemoryCard.SetString("local_manifest_event", manifest);
		Scenes.RegisterAll();
		SceneManager.LoadScene(0);
		EngineLoop.Run(6);
		Game.Click("BtnDisclaimer");
		EngineLoop.Run(8);
		Assert.NotEmpty(PuzzleDatabase.Instance.MainPuzzles);
		Assert.Empty(PuzzleDatabase.Instance.EventPuzzles);

		// Stores the same manifest again so the reload reads the unfetchable entry once more. The
		// callback must still fire even though the category is skipped.
		MemoryCard.SetString("local_manifest_event", manifest);
		bool reloaded = false;
		PuzzleDatabase.Instance.ReloadEventKategoriData(() => reloaded = true);
		EngineLoop.Run(2);
		Assert.True(reloaded);
		Assert.Empty(PuzzleDatabase.Instance.EventPuzzles);
	}
}
