// The tutorial prefabs that TutorialController spawns: the gameplay tutorial (a dimmed window over
// the board, the overlay letters and ordered keys of the first word, its own three hint buttons and
// Next button, the dialog, the pointer and the screen blocker) and the main menu's (a dim, the dialog,
// the pointer, the highlights of a locked category, the daily header, a mini calendar, the special
// tab and an event item).
using UnityEngine;
using static SceneKit;

public static partial class MainScene
{
	static GameObject[] TutorialPrefabs()
	{
		return new GameObject[] { GameplayTutorialPrefab(), MainMenuTutorialPrefab() };
	}

	static GameObject GameplayTutorialPrefab()
	{
		GameObject go = Prefab("GameplayTutorial");
		GameplayTutorial tutorial = go.AddComponent<GameplayTutorial>();
		GameObject screen = tutorial.gameplay_tutorial_screen = Obj("TutorialScreen", go.transform);
		screen.SetActive(false);
		Transform t = screen.transform;
		tutorial.windowTween = Dim("Window", t);

		tutorial.puzzleQuestion = Obj("puzzleQuestion", t);
		tutorial.puzzleQuestion.transform.localPosition = new Vector3(0, 400, 0);
		tutorial.tutorialQuestion = Label("tutorialQuestion", tutorial.puzzleQuestion.transform);
		tutorial.puzzleQuestionBtn = Button("puzzleQuestionBtn", tutorial.puzzleQuestion.transform, null);
		tutorial.puzzleLetterBtn = Button("puzzleLetterBtn", t, null);
		tutorial.puzzleLetterBtn.gameObject.AddComponent<UIWidget>();
		tutorial.puzzleLetterBtn.gameObject.AddComponent<BoxCollider2D>();
		tutorial.puzzleLetterBtn.gameObject.SetActive(false);
		for (int i = 0; i < 8; i++)
		{
			UISprite letter = Obj("Letter" + i, t).AddComponent<UISprite>();
			letter.spriteName = "tutorial_letter";
			Label("Label", letter.transform);
			letter.gameObject.SetActive(false);
			tutorial.letter.Add(letter);
		}
		tutorial.KeyboardGrid = Obj("KeyboardGrid", t).AddComponent<UIGrid>();
		tutorial.KeyboardGrid.transform.localPosition = new Vector3(-300, -300, 0);
		tutorial.KeyboardGrid.cellWidth = tutorial.KeyboardGrid.cellHeight = 80;
		tutorial.keyboardItem = Key();
		tutorial.keyboardItem.name = "TutorialKey";
		ItemName.Add(tutorial.keyboardItem, "TutorialKey_", tutorial.keyboardItem.GetComponent<GameplayKeyboardItem>()._labelContent);

		// At the real hint buttons' places (the hint manager reports them only once the gameplay
		// screen first shows, after this tutorial's Start).
		tutorial.hint1Btn = TutorialButton("hint1Btn", t, "Buka Huruf", new Vector3(-200, -500, 0));
		tutorial.hint2Btn = TutorialButton("hint2Btn", t, "Hapus Huruf", new Vector3(0, -500, 0));
		tutorial.hint3Btn = TutorialButton("hint3Btn", t, "Bantuan Spesial", new Vector3(200, -500, 0));
		tutorial.nextResultBtn = TutorialButton("nextResultBtn", t, "Lanjut", Vector3.zero);
		tutorial.tutorialDialog = Dialog(t, 300);
		tutorial.pointer = Pointer(t);
		tutorial.screenBlocker = Obj("screenBlocker", t);
		tutorial.screenBlocker.AddComponent<UIWidget>().alpha = 0;
		tutorial.screenBlocker.AddComponent<BoxCollider2D>();
		tutorial.screenBlocker.SetActive(false);
		return go;
	}

	static GameObject MainMenuTutorialPrefab()
	{
		GameObject go = Prefab("MainMenu_Tutorial");
		MainMenu_Tutorial_Controller tutorial = go.AddComponent<MainMenu_Tutorial_Controller>();
		GameObject screen = tutorial.mainMenuTutorial = Obj("MainMenuTutorialScreen", go.transform);
		screen.SetActive(false);
		Transform t = screen.transform;
		tutorial.blackScreen = Dim("blackScreen", t);
		tutorial.tutorialDialog = Dialog(t, 100);
		tutorial.pointer = Pointer(t);

		tutorial.mainCategoryIcon = TutorialButton("mainCategoryIcon", t, null, Vector3.zero);
		tutorial.categoryName = Label("categoryName", tutorial.mainCategoryIcon.transform);
		tutorial.dailyHeader = TutorialButton("dailyHeader", t, "Puzzle Hari Ini", new Vector3(0, 300, 0));
		tutorial.headerDate = Label("headerDate", tutorial.dailyHeader.transform);
		tutorial.dailyDate = TutorialButton("dailyDate", t, null, Vector3.zero);
		Transform calendar = tutorial.dailyDate.transform;
		tutorial.month = Label("month", calendar);
		tutorial.month.transform.localPosition = new Vector3(0, 120, 0);
		for (int i = 0; i < 42; i++)
		{
			UILabel day = Label("Day" + i, calendar);
			day.transform.localPosition = new Vector3(-270 + i % 7 * 90, 60 - i / 7 * 70, 0);
			tutorial.DayLabels.Add(day);
		}
		tutorial.specialIcon = TutorialButton("specialIcon", t, "Spesial", new Vector3(240, 500, 0));
		tutorial.eventCategoryItem = TutorialButton("eventCategoryItem", t, null, Vector3.zero);
		tutorial.eventCategoryName = Label("eventCategoryName", tutorial.eventCategoryItem.transform);
		return go;
	}

	/// <summary>
	/// A full-screen dim at alpha 0 and the tween that fades it in (played back, out again).
	/// </summary>
	static TweenAlpha Dim(string name, Transform parent)
	{
		UISprite dim = Obj(name, parent).AddComponent<UISprite>();
		dim.spriteName = "tutorial_dim";
		dim.width = ScreenWidth;
		dim.height = 1280;
		dim.alpha = 0;
		TweenAlpha tween = dim.gameObject.AddComponent<TweenAlpha>();
		tween.from = 0;
		tween.duration = 0.3f;
		tween.enabled = false;
		return tween;
	}

	static UIButton TutorialButton(string name, Transform parent, string text, Vector3 position)
	{
		UIButton button = text == null ? Button(name, parent, null) : LabelButton(name, parent, text);
		button.transform.localPosition = position;
		button.gameObject.SetActive(false);
		return button;
	}

	/// <summary>
	/// The dialog: its screen (hidden until shown) with the text, slid to the height ShowDialog asks.
	/// </summary>
	static TutorialDialogController Dialog(Transform parent, float y)
	{
		TutorialDialogController dialog = Obj("TutorialDialog", parent).AddComponent<TutorialDialogController>();
		dialog.dialogScreen = Obj("dialogScreen", dialog.transform);
		dialog.dialogScreen.AddComponent<UISprite>().spriteName = "tutorial_dialog";
		dialog.textDialog = Label("textDialog", dialog.dialogScreen.transform);
		dialog.tweenPosition = dialog.dialogScreen.AddComponent<TweenPosition>();
		dialog.tweenPosition.from = new Vector3(0, -700, 0);
		dialog.tweenPosition.to = new Vector3(0, y, 0);
		dialog.tweenPosition.duration = 0.3f;
		dialog.tweenPosition.enabled = false;
		dialog.tweenEnter = Play("tweenEnter", dialog.transform, dialog.dialogScreen);
		dialog.dialogScreen.SetActive(false);
		return dialog;
	}

	/// <summary>
	/// The pointing hand, hidden until it first points; it glides to what it points at.
	/// </summary>
	static PointerController Pointer(Transform parent)
	{
		PointerController pointer = Obj("Pointer", parent).AddComponent<PointerController>();
		pointer.gameObject.AddComponent<UISprite>().spriteName = "tutorial_pointer";
		pointer.tweenTransform = pointer.gameObject.AddComponent<TweenTransform>();
		pointer.tweenTransform.duration = 0.3f;
		pointer.tweenTransform.enabled = false;
		pointer.gameObject.SetActive(false);
		return pointer;
	}
}
