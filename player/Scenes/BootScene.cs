// Build index 0: the boot scene. TTST_SceneManager with its panels, tweens and buttons,
// GameController with its two palettes, PuzzleDatabase with the bundled data, and the platform
// listeners, and the audio listener on its root. Its objects outlive the load of build index 1.
using UnityEngine;
using static SceneKit;

/// <summary>
/// Builds the boot scene in code: one root holds the scene manager's panels, the game controller
/// with its two palettes, the puzzle database, the audio controller and the service components, and
/// that root survives later scene loads.
/// </summary>
public static class BootScene
{
	public static void Build()
	{
		// The root starts inactive, so no Awake or OnEnable runs on anything added below until the
		// SetActive(true) at the end, after every field has been set.
		GameObject root = Root("Boot");

		GameObject ui = Obj("UI", root.transform);
		TTST_SceneManager scene = Obj("SceneManager", ui.transform).AddComponent<TTST_SceneManager>();
		scene.DebugAnalitic = Obj("DebugAnalitic", ui.transform).AddComponent<UIPanel>();

		GameObject logo = Panel("Logo", ui.transform);
		Label("Title", logo.transform, "Teka Teki Silang");
		// Each panel gets an enter fade (alpha 0 to 1, tween group 1) and an exit fade (1 to 0,
		// group 2) on the same object. The different groups let each UIPlayTween play only its own
		// TweenAlpha. The panel itself starts at alpha 0.
		scene.LOGO_Enter = Fade("LOGO_Enter", logo, 0, 1, 1);
		scene.LOGO_Exit = Fade("LOGO_Exit", logo, 1, 0, 2);

		GameObject disclaimer = Panel("Disclaimer", ui.transform);
		Label("Text", disclaimer.transform, "Permainan ini menyimpan kemajuan dan mengirim data pemakaian untuk analitik.");
		// This button gets no click action here; any response to it must come from the scene
		// manager that holds it.
		scene.BtnDisclaimer = Button("BtnDisclaimer", disclaimer.transform, null);
		Label("Label", scene.BtnDisclaimer.transform, "Setuju");
		scene.DisclaimerPageAnimator = Fade("DisclaimerPageAnimator", disclaimer, 0, 1, 1);

		GameObject loading = Panel("Loading", ui.transform);
		Label("Text", loading.transform, "Memuat teka-teki...");
		scene.LOAD_Enter = Fade("LOAD_Enter", loading, 0, 1, 1);
		scene.LOAD_Exit = Fade("LOAD_Exit", loading, 1, 0, 2);

		GameObject start = Panel("StartScreen", ui.transform);
		scene.BtnStart = Button("BtnStart", start.transform, null);
		Label("Label", scene.BtnStart.transform, "Mulai");
		scene.BtnLineLogin = Button("BtnLineLogin", start.transform, null);
		Label("Label", scene.BtnLineLogin.transform, "Masuk dengan LINE");
		scene.START_Enter = Fade("START_Enter", start, 0, 1, 1);
		scene.START_Exit = Fade("START_Exit", start, 1, 0, 2);
		// Fill runs after the hand-set fields, so it only creates child objects for fields of the
		// scene manager that are still null.
		Fill(scene);

		GameObject game = Obj("GameController", root.transform);
		TTSColorHolder themes = game.AddComponent<TTSColorHolder>();
		// Palette takes a background colour and a text colour. Light pairs a near-white background
		// with dark text, and Dark does the reverse.
		themes.Light = Palette(new Color(0.96f, 0.96f, 0.92f), new Color(0.15f, 0.15f, 0.2f));
		themes.Dark = Palette(new Color(0.12f, 0.13f, 0.18f), new Color(0.92f, 0.92f, 0.95f));
		GameController controller = game.AddComponent<GameController>();
		controller.ThemeHolder = themes;

		PuzzleDatabase database = Obj("PuzzleDatabase", root.transform).AddComponent<PuzzleDatabase>();
		database.TutorialPuzzleAsset = Data("TutorialPuzzle.txt");
		database.LocalMainManifestAsset = Data("LocalMainManifest.txt");
		// Data reads each file from data/ beside the executable at build time, so a missing file
		// throws here, before the root is activated.
		database.LocalPuzzleAsset = new[] { Data("MAIN_001.txt"), Data("MAIN_002.txt") };

		root.AddComponent<TTS_AudioController>();

		GameObject services = Obj("Services", root.transform);
		services.AddComponent<TTS_TTCore>();
		services.AddComponent<TTS_Analytic>();
		services.AddComponent<TTS_Ads>();
		services.AddComponent<TTS_IAP>();
		services.AddComponent<TTS_KadoSakuV6>();
		services.AddComponent<TTS_NativeNotif>();
		services.AddComponent<TTS_GPGS>();
		services.AddComponent<TTS_Social>();
		services.AddComponent<TTS_LINE>();
		services.AddComponent<TTS_PushNotif>();

		Object.DontDestroyOnLoad(root);
		root.SetActive(true);
	}

	/// <summary>
	/// Puts one colour in every background slot of a theme and the other in every text and icon
	/// slot.
	/// </summary>
	static TTSColorThemes Palette(Color background, Color text)
	{
		TTSColorThemes theme = new TTSColorThemes();
		theme.MAIN_BG = background;
		theme.MENU_BG = background;
		theme.GAMEPLAY_BG = background;
		theme.QUESTION_BG = background;
		theme.GAME_LETTER_BG = background;
		theme.KEYBOARD_BG = background;
		theme.HINT_BG = background;
		theme.STATUS_BG = background;
		theme.SETTINGS_ICON = text;
		theme.TEXT_COLOR = text;
		theme.TEXT_QUESTION_COLOR = text;
		theme.TEXT_DAY_COLOR = text;
		theme.TEXT_MONTH_COLOR = text;
		return theme;
	}
}
