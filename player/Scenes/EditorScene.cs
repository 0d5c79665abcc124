// The puzzle editor tool ("PuzzleEditor"): the imported category list, the saved-files list with the
// raw JSON field, the category form and its save button, the puzzle list with its form and buttons,
// and the generator with its grid and the buttons the inspector joins to its public methods.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// Builds the puzzle editor in code. Shared templates are made first, then each editor part is
/// created, wired to the others and filled, and the generator's public methods get buttons.
/// </summary>
public static class EditorScene
{
	public static void Build()
	{
		GameObject root = Root("PuzzleEditor");

		// One row template is shared by the category list, the saved list, the puzzle list and the
		// CSV list.
		GameObject row = Prefab("Child_PuzzleList");
		Child_PuzzleList child = Fill(row.AddComponent<Child_PuzzleList>());
		// btnChild is set by the Fill just above. An Image is added to its object here.
		child.btnChild.gameObject.AddComponent<Image>();

		// The toggle template is a uGUI Button with an Image and a child Text label. It is handed
		// to each toggle group as its togglePrefab.
		Button toggle = Prefab("Toggle").AddComponent<Button>();
		toggle.gameObject.AddComponent<Image>();
		Obj("Label", toggle.transform).AddComponent<Text>();

		// A grid cell template that keeps image, text and button on one object. It becomes the
		// grid generator's letterPrefab below.
		GameObject cell = Prefab("Cell");
		EditorPuzzleLetter letter = cell.AddComponent<EditorPuzzleLetter>();
		letter.bg_sprite = cell.AddComponent<Image>();
		letter.txt_letter = cell.AddComponent<Text>();
		letter.btn_puzzle = cell.AddComponent<Button>();

		EditorUI_Category_AllData all = Obj("Categories", root.transform).AddComponent<EditorUI_Category_AllData>();
		all.all_csv_data = Data("EditorAllCsvData.txt");
		all.ChildPrefab = row;
		all.ListParent = List(all.transform);

		EditorUI_Category_SavedData saved = Obj("SavedData", root.transform).AddComponent<EditorUI_Category_SavedData>();
		saved.ChildPrefab = row;
		saved.ListParent = List(saved.transform);
		// Fill only runs after ChildPrefab and ListParent are set, so it leaves those two alone.
		Fill(saved);

		EditorUI_FormController form = Obj("CategoryForm", root.transform).AddComponent<EditorUI_FormController>();
		form.category_type = Toggles("category_type", form.transform, toggle);
		form.unlock_type = Toggles("unlock_type", form.transform, toggle);
		Fill(form);

		EditorUI_Category category = Obj("Category", root.transform).AddComponent<EditorUI_Category>();
		// These links are set by hand because Fill only creates GameObjects, Transforms and the
		// listed leaf widget types.
		category._form = form;
		category.savedList = saved;
		Fill(category);

		EditorUI_CategoryPuzzles puzzles = Obj("Puzzles", root.transform).AddComponent<EditorUI_CategoryPuzzles>();
		category.PUZZLE_CONTAINER = puzzles;
		puzzles._form = Obj("PuzzleForm", puzzles.transform).AddComponent<EditorUI_CategoryPuzzlesForm>();
		puzzles._form.unlock_type = Toggles("unlock_type", puzzles._form.transform, toggle);
		// This Fill must come before the generator is wired, because the generator reads
		// puzzle_answers and input_placedWordTarget from the filled form.
		Fill(puzzles._form);
		puzzles._list = Obj("PuzzleList", puzzles.transform).AddComponent<EditorUI_CategoryPuzzlesList>();
		puzzles._list.ChildPrefab = row;
		puzzles._list.ListParent = List(puzzles._list.transform);
		Fill(puzzles);

		PuzzleGenerator generator = Obj("Generator", root.transform).AddComponent<PuzzleGenerator>();
		puzzles._generator = generator;
		generator.puzzles_manager = puzzles;
		generator.inputAnswers = puzzles._form.puzzle_answers;
		generator.input_placedWordTarget = puzzles._form.input_placedWordTarget;
		generator.grid_generator = Obj("Grid", generator.transform).AddComponent<GridGenerator>();
		generator.grid_generator.letterPrefab = letter;
		Fill(generator.grid_generator);
		// Fill returns the generator, so the iteration-limit field that Fill has just created can
		// be given its starting text "100" in the same statement.
		Fill(generator).input_iterationLimit.text = "100";
		Transform buttons = Obj("Buttons", generator.transform).transform;
		// Each button is named after the method it runs, so a click on a path ending in that name
		// (for example "ReshufflePuzzle") presses it.
		UIButton(buttons, "ReshufflePuzzle", generator.ReshufflePuzzle);
		UIButton(buttons, "MustFitShuffle", generator.MustFitShuffle);
		UIButton(buttons, "RePopulateFromFirstWord", generator.RePopulateFromFirstWord);
		UIButton(buttons, "ClearBoard", generator.ClearBoard);
		UIButton(buttons, "ClearBoardFirst", generator.ClearBoardFirst);
		UIButton(buttons, "FinalCheckPuzzle", generator.FinalCheckPuzzle);
		UIButton(buttons, "GeneratePuzzleViewFormPlaced", generator.GeneratePuzzleViewFormPlaced);
		UIButton(buttons, "SaveToJSON", generator.SaveToJSON);
		UIButton(buttons, "PushCurrentToGrids", puzzles.PushCurrentToGrids);

		SubMenu_CSVList csv = Obj("CSVList", root.transform).AddComponent<SubMenu_CSVList>();
		csv.ChildPrefab = row;
		csv.ListParent = List(csv.transform);

		// Activated last, so every Awake sees the finished tree. Unlike the boot root, this root
		// is not kept across scene loads.
		root.SetActive(true);
	}

	/// <summary>
	/// A "List" child used as a list parent. Adding RectTransform replaces the object's plain
	/// Transform.
	/// </summary>
	static RectTransform List(Transform parent)
	{
		return Obj("List", parent).AddComponent<RectTransform>();
	}

	/// <summary>
	/// Each toggle group shares the one toggle template, then is filled.
	/// </summary>
	static EditorUI_ToggleTypes Toggles(string name, Transform parent, Button prefab)
	{
		EditorUI_ToggleTypes types = Obj(name, parent).AddComponent<EditorUI_ToggleTypes>();
		types.togglePrefab = prefab;
		return Fill(types);
	}

	/// <summary>
	/// A uGUI button whose click runs action, as the inspector's On Click list would.
	/// </summary>
	static void UIButton(Transform parent, string name, UnityEngine.Events.UnityAction action)
	{
		Obj(name, parent).AddComponent<Button>().onClick.AddListener(action);
	}
}
