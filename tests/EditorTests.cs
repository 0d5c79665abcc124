/*
 * xUnit tests of the puzzle editor scene, driven through its buttons and input fields by path.
 * Open resets the world, points Application.dataPath at a new temporary folder, seeds
 * UnityEngine.Random so that layouts repeat, builds the scene and steps one frame; it returns the
 * folder where saved categories are written. Results are read from the scene's components and from
 * the files written under dataPath. Log output is captured into the StringBuilder only inside Run,
 * which attaches and detaches the handler around one action.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The puzzle editor scene as the player builds it, driven by its buttons.
/// </summary>
public class EditorTests
{
	/// <summary>
	/// Recreated by each Open; it holds only messages raised inside Run.
	/// </summary>
	static StringBuilder log;

	static string Open(int seed = 7)
	{
		World.Fresh();
		// A unique folder per Open, so no saved file or SavedData folder exists at the start,
		// which the save test checks.
		Application.dataPath = Path.Combine(Path.GetTempPath(), "tts-editor-" + Guid.NewGuid().ToString("N"));
		// Fixes the random layouts; seed 7 unless a test passes another.
		UnityEngine.Random.InitState(seed);
		log = new StringBuilder();
		EditorScene.Build();
		// One frame, so the scene's start-up has filled its lists before the test reads them.
		EngineLoop.Step();
		return Application.dataPath + "/_TTSTrivia Generator/Data/SavedData/";
	}

	static void Log(string condition, string stackTrace, LogType type) { log.AppendLine(condition); }

	/// <summary>
	/// FindObjectOfType returns one instance, so these tests rely on a single component of each
	/// type in the scene.
	/// </summary>
	static T Get<T>() where T : Component { return UnityEngine.Object.FindObjectOfType<T>(); }
	/// <summary>
	/// Fails the test at once when no object matches the path.
	/// </summary>
	static void Click(string path) { Assert.True(PlayerCommands.Click(path)); }
	/// <summary>
	/// Sends OnClick to the row's button directly, then steps a frame so the effects of the click
	/// are in place.
	/// </summary>
	static void Press(Child_PuzzleList row) { row.btnChild.gameObject.SendMessage("OnClick"); EngineLoop.Step(); }
	static void Type(string path, string text) { PlayerCommands.Run("type " + path + " " + text); }
	static string Text(string path) { return PlayerCommands.Find(path).GetComponent<Text>().text; }
	static string Input(string path) { return PlayerCommands.Find(path).GetComponent<InputField>().text; }
	static List<PuzzleModel> Puzzles { get { return Get<EditorUI_CategoryPuzzles>().PuzzleList; } }

	static void Run(Action action)
	{
		// Attached only for the action; the finally block detaches it even when an assertion
		// throws, so later tests do not write into an old log.
		Application.logMessageReceived += Log;
		try { action(); }
		finally { Application.logMessageReceived -= Log; }
	}

	[Fact]
	public void ImportListsTheCsvCategoriesAndLoadsOneIntoTheListAndForm()
	{
		Open();
		List<Child_PuzzleList> rows = Get<EditorUI_Category_AllData>().ChildList;
		Assert.Equal(new[] { "Buah", "Hewan_2", "Kota" }, rows.ConvertAll(r => r.txtQuestions.text));
		Press(rows[1]);
		Assert.Equal("Hewan_2", Input("CategoryForm/category_name"));
		Assert.Equal("Sebutkan hewan yang bisa terbang", Input("PuzzleForm/puzzle_questions"));
		Assert.Equal("BURUNG,KELELAWAR,LEBAH,CAPUNG,NYAMUK,LALAT,ELANG,KUMBANG", Input("PuzzleForm/puzzle_answers"));
		Assert.Equal("5", Input("PuzzleForm/input_placedWordTarget"));
		// Loading a puzzle lays nothing out, so cell (0,0) is still empty.
		Assert.Equal("", Get<GridGenerator>().GetGridAtCoor(0, 0).Letter);
		// Only active rows count, as the list may keep hidden rows beyond the category's puzzles.
		Assert.Equal(4, Get<EditorUI_CategoryPuzzlesList>().ChildList.FindAll(r => r.gameObject.activeSelf).Count);
		Assert.Equal("Sebutkan hewan pemakan tumbuhan", Get<EditorUI_CategoryPuzzlesList>().ChildList[3].txtQuestions.text);
	}

	[Fact]
	public void LayOutPlacesTheTargetAndStoresItInTheSelectedPuzzle()
	{
		Open();
		Press(Get<EditorUI_Category_AllData>().ChildList[0]);
		// The iteration limit is typed before MustFitShuffle so the layout uses it.
		Type("input_iterationLimit", "200");
		Run(() =>
		{
			Click("MustFitShuffle");
			Click("FinalCheckPuzzle");
		});
		Assert.Equal(5, Puzzles[0].puzzle_words.Count);
		Assert.All(Puzzles[0].puzzle_words, w => Assert.NotEqual(PuzzleOrientation.NONE, w.orientation));
		Assert.Contains("Puzzle is Save", log.ToString());
		// Eight answers with a target of five placed: 8 total, 8 − 5 = 3 available, 5 placed.
		Assert.Equal("Total Word : 8", Text("txtTotalWord"));
		Assert.Equal("Available Word : 3", Text("txtAvailableWord"));
		Assert.Equal("Placed Word : 5", Text("txtPlacedWord"));
		PuzzleWordModel first = Puzzles[0].puzzle_words[0];
		// The grid holds the first word's first letter at its stored position.
		Assert.Equal(first.word.Substring(0, 1), Get<GridGenerator>().GetGridAtCoor((int)first.position.x, (int)first.position.y).Letter);
		Click("SaveToJSON");
		// The first Puzzle_*.txt found in the Data folder holds the placed words as a JSON list.
		string file = Directory.GetFiles(Application.dataPath + "/_TTSTrivia Generator/Data/", "Puzzle_*.txt")[0];
		Assert.Equal(first.word, JsonConvert.DeserializeObject<List<PuzzleWordModel>>(File.ReadAllText(file))[0].word);
	}

	[Fact]
	public void TheListAddsMovesDeletesAndResets()
	{
		Open();
		Press(Get<EditorUI_Category_AllData>().ChildList[0]);
		Type("PuzzleForm/puzzle_questions", "Sebutkan buah berbiji");
		Type("PuzzleForm/puzzle_answers", "JAMBU,DELIMA,MELON");
		Click("btnAddToList");
		// Three answers are fewer than five, so nothing is added.
		Assert.Contains("add at least 5 word", Text("PuzzleForm/txtInfo"));
		Type("PuzzleForm/puzzle_answers", "JAMBU,DELIMA,MELON,SIRSAK,SEMANGKA");
		// The answers are fixed first so the next message can only be about the empty question;
		// the count stays 3.
		Type("PuzzleForm/puzzle_questions", "");
		Click("btnAddToList");
		Assert.Contains("puzzle_questions is empty", Text("PuzzleForm/txtInfo"));
		Assert.Equal(3, Puzzles.Count);

		Type("PuzzleForm/puzzle_questions", "Sebutkan buah berbiji");
		Click("btnAddToList");
		Assert.Equal(4, Puzzles.Count);
		// The new puzzle is last and selected; Up moves it from index 3 to 2, and txtCurrentIndex
		// shows "3", so the shown index counts from one.
		Click("btnIndex_Up");
		Assert.Equal("Sebutkan buah berbiji", Puzzles[2].puzzle_questions);
		Assert.Equal("3", Text("txtCurrentIndex"));
		Click("btnIndex_Down");
		Assert.Equal("Sebutkan buah berbiji", Puzzles[3].puzzle_questions);
		// Deleting brings the count back to 3 and the form shows another puzzle's question.
		Click("btnDeleteFromList");
		Assert.Equal(3, Puzzles.Count);
		Assert.Equal("Sebutkan buah yang rasanya asam", Input("PuzzleForm/puzzle_questions"));

		Click("ReshufflePuzzle");
		Assert.NotEqual(PuzzleOrientation.NONE, Puzzles[2].puzzle_words[0].orientation);
		// Reset puts every word of the puzzle back unplaced: all 8 words with orientation NONE.
		Click("btnResetData");
		Assert.Equal(8, Puzzles[2].puzzle_words.Count);
		Assert.All(Puzzles[2].puzzle_words, w => Assert.Equal(PuzzleOrientation.NONE, w.orientation));
	}

	[Fact]
	public void SaveWritesTheCategoryFileThatTheSavedListLoadsBack()
	{
		string dir = Open();
		Press(Get<EditorUI_Category_AllData>().ChildList[0]);
		Click("MustFitShuffle");
		Click("btnSaveJSON");
		// Without an id nothing is written, not even the SavedData folder.
		Assert.Equal("category_id is empty", Text("CategoryForm/txtInfo"));
		Assert.False(Directory.Exists(dir));

		Type("category_id", "MAIN_101");
		Click("btnSaveJSON");
		// The file is named after the category id with ".txt".
		string json = File.ReadAllText(dir + "MAIN_101.txt");
		List<Child_PuzzleList> saved = Get<EditorUI_Category_SavedData>().ChildList;
		Assert.Equal("MAIN_101", saved[0].txtQuestions.text);

		// Loading a CSV category first shows that pressing the saved row brings back the saved
		// category and its layout, not just what the form held.
		Press(Get<EditorUI_Category_AllData>().ChildList[2]);
		Assert.Equal("Kota", Input("category_name"));
		Press(saved[0]);
		Assert.Equal("MAIN_101", Input("category_id"));
		Assert.Equal("Buah", Input("category_name"));
		Assert.Equal("Placed Word : 5", Text("txtPlacedWord"));
		PuzzleWordModel first = Puzzles[0].puzzle_words[0];
		Assert.Equal(first.word.Substring(0, 1), Get<GridGenerator>().GetGridAtCoor((int)first.position.x, (int)first.position.y).Letter);

		Press(Get<EditorUI_Category_AllData>().ChildList[2]);
		// The saved JSON pasted as raw data rebuilds that category.
		Type("inputRawData", json);
		Click("btnCreateFromRawData");
		Assert.Equal("MAIN_101", Input("category_id"));
		Run(() =>
		{
			Type("inputRawData", "{\"category_id\":");
			Click("btnCreateFromRawData");
		});
		// Broken JSON only logs a message containing "Ex : " and leaves the form as it was.
		Assert.Contains("Ex : ", log.ToString());
		Assert.Equal("MAIN_101", Input("category_id"));
	}

	[Fact]
	public void ASavedCategoryReadsAsTheGameReadsIt()
	{
		string dir = Open();
		Press(Get<EditorUI_Category_AllData>().ChildList[1]);
		Click("MustFitShuffle");
		Type("category_id", "MAIN_102");
		Click("btnSaveJSON");

		// Deserialised with Newtonsoft into the game's own model, checking that the editor's
		// output reads back with the same positions and orientations.
		PuzzleCategoryModel category = JsonConvert.DeserializeObject<PuzzleCategoryModel>(File.ReadAllText(dir + "MAIN_102.txt"));
		Assert.Equal("MAIN_102", category.category_id);
		Assert.Equal(CATEGORY_TYPE.MAIN, category.category_type);
		Assert.Equal(4, category.category_puzzles.Count);
		List<PuzzleWordModel> words = category.category_puzzles[0].puzzle_words;
		Assert.Equal(Puzzles[0].puzzle_words.Count, words.Count);
		for (int i = 0; i < words.Count; i++)
		{
			Assert.Equal(Puzzles[0].puzzle_words[i].position, words[i].position);
			Assert.Equal(Puzzles[0].puzzle_words[i].orientation, words[i].orientation);
		}
	}

	[Fact]
	public void ReshuffledLayoutsCrossOnSharedLettersRunIntoNothingAndStartAtTheOrigin()
	{
		// Twenty seeds, cycling through the three CSV categories with seed % 3.
		for (int seed = 0; seed < 20; seed++)
		{
			Open(seed);
			Press(Get<EditorUI_Category_AllData>().ChildList[seed % 3]);
			Click("MustFitShuffle");
			List<PuzzleWordModel> words = Get<PuzzleGenerator>().PlacedPuzzle;
			GridGenerator grid = Get<GridGenerator>();
			// Rebuilds the layout from the placed words, indexed [x, y], to check it against the
			// grid.
			string[,] cells = new string[grid.GRID_MAX_WIDTH, grid.GRID_MAX_HEIGHT];
			// 99 starts above any grid position so the first word sets the minimum.
			int minX = 99, minY = 99;
			foreach (PuzzleWordModel w in words)
			{
				minX = Math.Min(minX, (int)w.position.x);
				minY = Math.Min(minY, (int)w.position.y);
				for (int j = 0; j < w.word.Length; j++)
				{
					int x = (int)w.position.x + (w.orientation == PuzzleOrientation.HORIZONTAL ? j : 0);
					int y = (int)w.position.y + (w.orientation == PuzzleOrientation.VERTICAL ? j : 0);
					// A cell shared by two words must hold the same letter in both.
					Assert.True(cells[x, y] == null || cells[x, y] == w.word.Substring(j, 1), "crossing letters differ at " + x + "," + y);
					cells[x, y] = w.word.Substring(j, 1);
					Assert.Equal(cells[x, y], grid.GetGridAtCoor(x, y).Letter);
				}
			}
			// The layout is shifted so its smallest x and y are both 0.
			Assert.Equal(0, minX);
			Assert.Equal(0, minY);
			Assert.Equal(5, words.Count);
			// Each run of two or more letters along a line is exactly one placed word.
			int runs = Runs(cells, words, true) + Runs(cells, words, false);
			// Runs asserts that each run matches a placed word, so equal counts also mean no
			// letters touch to form an unplaced word.
			Assert.Equal(words.Count, runs);
		}
	}

	/// <summary>
	/// Scans every row (horizontal) or column and returns how many runs of two or more letters it
	/// found, asserting each is a placed word with matching start and orientation. Single letters,
	/// such as a vertical word crossing a row, are skipped.
	/// </summary>
	static int Runs(string[,] cells, List<PuzzleWordModel> words, bool horizontal)
	{
		int runs = 0;
		int size = cells.GetLength(0);
		for (int line = 0; line < size; line++)
		{
			string run = "";
			// k goes one past the end and reads null there, so a run that reaches the edge is
			// still closed.
			for (int k = 0; k <= size; k++)
			{
				string c = k < size ? (horizontal ? cells[k, line] : cells[line, k]) : null;
				if (c != null)
				{
					run += c;
					continue;
				}
				if (run.Length > 1)
				{
					// The run ended just before k, so it started at k − length; for example "BUAH"
					// in cells 0 to 3 closes at k = 4 and starts at 4 − 4 = 0.
					Vector2 start = horizontal ? new Vector2(k - run.Length, line) : new Vector2(line, k - run.Length);
					PuzzleOrientation o = horizontal ? PuzzleOrientation.HORIZONTAL : PuzzleOrientation.VERTICAL;
					Assert.Contains(words, w => w.word == run && w.position == start && w.orientation == o);
					runs++;
				}
				run = "";
			}
		}
		return runs;
	}

	[Fact]
	public void AnEmptyCategoryLoadsWithNothingSelectedAndTheListShowsEveryRowWhenItGrowsAgain()
	{
		Open();
		Press(Get<EditorUI_Category_AllData>().ChildList[0]);
		EditorUI_CategoryPuzzlesList list = Get<EditorUI_CategoryPuzzlesList>();
		Run(() =>
		{
			// An empty category loads without the "Ex : " message and leaves no active rows.
			Type("inputRawData", "{\"category_id\":\"MAIN_103\",\"category_name\":\"Kosong\",\"category_puzzles\":[]}");
			Click("btnCreateFromRawData");
		});
		Assert.DoesNotContain("Ex : ", log.ToString());
		Assert.Equal("Kosong", Input("category_name"));
		Assert.Empty(list.ChildList.FindAll(r => r.gameObject.activeSelf));
		// Reset and delete with no puzzle selected leave the list empty.
		Click("btnResetData");
		Click("btnDeleteFromList");
		Assert.Empty(Puzzles);

		Press(Get<EditorUI_Category_AllData>().ChildList[1]);
		// Loading a four-puzzle category afterwards shows all four rows again.
		Assert.Equal(4, list.ChildList.FindAll(r => r.gameObject.activeSelf).Count);
	}

	[Fact]
	public void AnAnswerLongerThanTheGridNeverStartsALayout()
	{
		Open();
		Press(Get<EditorUI_Category_AllData>().ChildList[0]);
		// Both answers are longer than the grid, so no layout starts and the puzzle keeps its
		// earlier eight words.
		Type("PuzzleForm/puzzle_answers", "DURIANMONTONGBESAR,PEPAYAKALIFORNIA");
		Click("ReshufflePuzzle");
		Assert.Equal(8, Puzzles[0].puzzle_words.Count);

		// Only the five short answers fit (PISANG 6, NANAS 5, MANGGA 6, NANGKA 6, JERUK 5
		// letters); the 18-, 16- and 19-letter ones are never placed.
		Type("PuzzleForm/puzzle_answers", "PISANG,NANAS,MANGGA,NANGKA,JERUK,DURIANMONTONGBESAR,PEPAYAKALIFORNIA,BELIMBINGWULUHMANIS");
		Click("MustFitShuffle");
		Assert.Equal(5, Puzzles[0].puzzle_words.Count);
		Assert.All(Puzzles[0].puzzle_words, w => Assert.True(w.word.Length < 15));
	}

	[Fact]
	public void AWordCrossesAtALaterSharedLetterWhenAnEarlierOneLeavesTheGrid()
	{
		Open();
		PuzzleCategoryModel category = new PuzzleCategoryModel();
		category.category_name = "Buah";
		PuzzleModel puzzle = new PuzzleModel();
		puzzle.puzzle_questions = "Sebutkan buah dan rasa haus";
		// BUAH is fixed at the origin across; HAUS starts unplaced.
		puzzle.puzzle_words.Add(new PuzzleWordModel("BUAH", Vector2.zero, PuzzleOrientation.HORIZONTAL));
		puzzle.puzzle_words.Add(new PuzzleWordModel("HAUS"));
		category.category_puzzles.Add(puzzle);
		Type("inputRawData", JsonConvert.SerializeObject(category));
		Click("btnCreateFromRawData");
		// Crossing at U or A would start HAUS above the top row; only its H fits, under BUAH's H.
		Click("RePopulateFromFirstWord");
		List<PuzzleWordModel> words = Puzzles[0].puzzle_words;
		Assert.Equal(2, words.Count);
		// BUAH's H is at x = 3, so HAUS runs down from (3, 0).
		Assert.Equal(new Vector2(3, 0), words[1].position);
		Assert.Equal(PuzzleOrientation.VERTICAL, words[1].orientation);
	}
}
