// Build index 1: the main UI scene. UI_Controller with its five views in MAIN_SCREEN_NAMES order,
// the pop dialog, the top bar, the main menu's tabs and category panels, the news banner, the
// settings, shop, credits and FAQ overlays and the tutorial controller.
using System;
using UnityEngine;
using static SceneKit;

public static partial class MainScene
{
	/// <summary>
	/// The screen's width in NGUI units (UI_AnchoringController reads it from the background).
	/// </summary>
	public const int ScreenWidth = 720;

	/// <summary>
	/// Set only by Build. It holds the scene's root object.
	/// </summary>
	static GameObject root;

	/// <summary>
	/// Assembles the whole scene under one root, then activates the root once every component's
	/// fields have been assigned.
	/// </summary>
	public static void Build()
	{
		root = Root("Main");
		Transform ui = root.transform;

		UI_Controller controller = Obj("UI_Controller", ui).AddComponent<UI_Controller>();
		// The controller gets the same constant the background's width uses, so both agree on 720
		// units.
		controller.ScreenWidth = ScreenWidth;
		UIWidget background = Obj("Background", ui).AddComponent<UISprite>();
		background.width = ScreenWidth;
		Themed(background.gameObject, THEME_COMPONENT.MAIN_BG);
		// The anchoring controller gets the background itself, from which it reads the screen
		// width.
		Obj("Anchoring", ui).AddComponent<UI_AnchoringController>().main_bg = background;
		Obj("SpriteLoader", ui).AddComponent<NGUI_SpriteLoader>();

		// Built ahead of the views because MainMenuView needs it for its top-bar enter tween.
		GameObject topBar = TopBar(ui);
		// The controller indexes the views by position: 0 start, 1 main menu, 2 level select, 3
		// gameplay, 4 result. Reordering these calls shifts every index.
		controller.MainViews = new BaseUIView[]
		{
			StartView(ui),
			MainMenuView(ui, topBar),
			LevelSelectView(ui),
			GameplayView(ui),
			ResultView(ui)
		};
		// Returns nothing; the controller gets no reference to the pop dialog here.
		Dialog(ui);
		controller.View_Setting = Settings(ui);
		controller.View_Shop = Shop(ui);
		controller.View_Credits = Credits(ui);
		controller.View_FAQ = Faq(ui);
		controller.tutorialController = Tutorials(ui);

		// This line runs last, after every overlay and the tutorial controller are wired.
		root.SetActive(true);
	}

	/// <summary>
	/// An enter tween (alpha 0 to 1) on target that also activates it, and optionally an exit tween
	/// (1 to 0) that deactivates it at the end.
	/// </summary>
	public static UIPlayTween Enter(string name, GameObject target)
	{
		// EnableThenPlay makes the tween activate an inactive target before playing. Screens built
		// hidden can therefore be shown by this tween alone.
		UIPlayTween play = Fade(name, target, 0, 1, 1);
		play.ifDisabledOnPlay = UIPlayTween.EnableCondition.EnableThenPlay;
		return play;
	}

	public static UIPlayTween Exit(string name, GameObject target)
	{
		// The target deactivates once the forward fade to 0 finishes. Playing in reverse does not
		// deactivate it.
		UIPlayTween play = Fade(name, target, 1, 0, 2);
		play.disableWhenFinished = UIPlayTween.DisableCondition.DisableAfterForward;
		return play;
	}

	/// <summary>
	/// A tween to play on target that has nothing to animate here (a rotation, a glow): onFinished
	/// on the next frame.
	/// </summary>
	public static UIPlayTween Play(string name, Transform parent, GameObject target = null)
	{
		// With target null, NGUI's UIPlayTween plays on its own object.
		UIPlayTween play = Obj(name, parent).AddComponent<UIPlayTween>();
		play.tweenTarget = target;
		play.ifDisabledOnPlay = UIPlayTween.EnableCondition.EnableThenPlay;
		return play;
	}

	/// <summary>
	/// Adds a TTSColorComponent tagged with the given theme slot.
	/// </summary>
	public static void Themed(GameObject go, THEME_COMPONENT component)
	{
		go.AddComponent<TTSColorComponent>()._themeComponent = component;
	}

	public static UIButton LabelButton(string name, Transform parent, string text)
	{
		// The button's text sits in a child named "Label" rather than on the button object.
		UIButton button = Button(name, parent, null);
		Label("Label", button.transform, text);
		return button;
	}

	static BaseUIView StartView(Transform ui)
	{
		UI_StartScreen_Controller view = Obj("StartView", ui).AddComponent<UI_StartScreen_Controller>();
		view.startScreen = Obj("startScreen", view.transform);
		// The start screen's panel starts fully transparent.
		view.startScreen.AddComponent<UIPanel>().alpha = 0;
		view.BtnStart = LabelButton("BtnStart", view.startScreen.transform, "Mulai");
		// BtnStart is created inactive.
		view.BtnStart.gameObject.SetActive(false);
		// The exit tween deactivates startScreen when its fade-out completes.
		view.Tween_Exit_StartScreen = Exit("Tween_Exit_StartScreen", view.startScreen);
		// Fill runs last, after startScreen, BtnStart and the exit tween are already set.
		return Fill(view);
	}

	/// <summary>
	/// The main menu: its panel with the three tabs, the daily, main and event category screens side
	/// by side in one scrolling parent, and the news banner above them.
	/// </summary>
	static BaseUIView MainMenuView(Transform ui, GameObject topBar)
	{
		UI_MainMenu_Controller view = Obj("MainMenu", ui).AddComponent<UI_MainMenu_Controller>();
		GameObject panel = Panel("MainMenuPanel", view.transform);
		Themed(panel.AddComponent<UISprite>().gameObject, THEME_COMPONENT.MENU_BG);
		view._Tween_Enter_MainMenuPanel = Enter("_Tween_Enter_MainMenuPanel", panel);
		// This Play gets no target, so it runs on its own object under the view.
		view._Tween_Enter_MainCategoryScreen = Play("_Tween_Enter_MainCategoryScreen", view.transform);
		// The main menu owns the top bar's enter tween, even though the top bar is built outside
		// this view.
		view.TweenEnterTopBar = Enter("TweenEnterTopBar", topBar);

		MainMenuScroll scroll = Obj("MainMenuScroll", panel.transform).AddComponent<MainMenuScroll>();
		GameObject tabs = Obj("Tabs", panel.transform);
		scroll.BtnPanel_Daily = Tab("BtnPanel_Daily", tabs.transform, "Harian");
		scroll.BtnPanel_Main = Tab("BtnPanel_Main", tabs.transform, "Utama");
		scroll.BtnPanel_Event = Tab("BtnPanel_Event", tabs.transform, "Spesial");
		// Both themes highlight the active tab with the same orange. Only the normal tab colour
		// differs between light and dark themes.
		scroll.Light_Highlight = scroll.Dark_Highlight = new Color(1f, 0.6f, 0.1f);
		scroll.Light_Normal = new Color(0.3f, 0.3f, 0.3f);
		scroll.Dark_Normal = new Color(0.8f, 0.8f, 0.8f);
		// All three category screens are children of this one object. Sliding it with
		// tweenPosition moves them together.
		scroll.MainScrollParent = Obj("Screens", panel.transform).transform;
		scroll.tweenPosition = Move(scroll.MainScrollParent.gameObject);
		// The indicator sits under the tabs and gets its own position tween.
		scroll.tweenIndicator = Move(Obj("Indicator", tabs.transform));

		scroll.MainCategoryScreen = Obj("MainCategoryScreen", scroll.MainScrollParent).transform;
		scroll.DailyCategoryScreen = Obj("DailyCategoryScreen", scroll.MainScrollParent).transform;
		scroll.EventCategoryScreen = Obj("EventCategoryScreen", scroll.MainScrollParent).transform;
		view.MainCategoryScreen = scroll.MainCategoryScreen.gameObject;

		// The banner is parented to the main category screen, so it scrolls away with that screen.
		CustomScrollView news = News(scroll.MainCategoryScreen);
		view.NewsScrollView = news.gameObject;
		scroll.customNewsScroll = news;
		// The same news scroll view is handed to three holders: view.NewsScrollView,
		// scroll.customNewsScroll and the main category controller. The chained assignments also
		// give scroll and view the same category controllers.
		scroll.view_main = view.main_screen_controller = MainCategories(scroll.MainCategoryScreen, news);
		scroll.view_daily = view.daily_screen_controller = DailyCategories(scroll.DailyCategoryScreen);
		scroll.view_event = view.event_screen_controller = EventCategories(scroll.EventCategoryScreen);
		view.mainMenuScroll = scroll;
		return view;
	}

	/// <summary>
	/// A tab: a button whose label is on the same object, as MainMenuScroll reads it.
	/// </summary>
	static UIButton Tab(string name, Transform parent, string text)
	{
		UIButton button = Button(name, parent, null);
		// Tab puts the UILabel on the button object itself instead of a child.
		button.gameObject.AddComponent<UILabel>().text = text;
		return button;
	}

	static TweenPosition Move(GameObject target)
	{
		// Only the duration is set here; each caller sets from and to. The tween starts disabled
		// so it does not play on its own when enabled.
		TweenPosition tween = target.AddComponent<TweenPosition>();
		tween.duration = 0.3f;
		tween.enabled = false;
		return tween;
	}

	static UI_Category_Main MainCategories(Transform screen, CustomScrollView news)
	{
		UI_Category_Main main = Obj("MainCategories", screen).AddComponent<UI_Category_Main>();
		main.CustomNewsScroll = news;
		main.scrollPanel = Obj("scrollPanel", main.transform).AddComponent<UIPanel>();
		main.GridParent = Obj("Grid", main.scrollPanel.transform).AddComponent<UIGrid>();
		// Category items stack top to bottom, and ListParent points at the grid's transform.
		main.GridParent.arrangement = UIGrid.Arrangement.Vertical;
		main.ListParent = main.GridParent.transform;
		main.ChildPrefab = MainCategoryItem();
		return main;
	}

	static GameObject MainCategoryItem()
	{
		GameObject item = Prefab("MainCategory");
		UI_Item_MainCategory category = item.AddComponent<UI_Item_MainCategory>();
		category.my_button = item.AddComponent<UIButton>();
		// Every field used below, except my_button and the enter tween, is set by Fill rather than
		// here.
		Fill(category);
		category._Tween_Enter_CategoryItem = Play("_Tween_Enter_CategoryItem", item.transform, item);
		// The idle rotation tween targets its own object.
		category._Tween_Enter_RotateIdleDashedLineVFX.tweenTarget = category._Tween_Enter_RotateIdleDashedLineVFX.gameObject;
		category.category_parts.SetActive(false);
		// The labels move under the part, progress and lock objects. Each then hides along with
		// its parent, which for the parts starts hidden.
		category.label_category_part.transform.SetParent(category.category_parts.transform);
		category.label_category_progress.transform.SetParent(category.category_progress.transform);
		category.label_key_amount.transform.SetParent(category.category_lock.transform);
		return item;
	}

	static BaseUIView LevelSelectView(Transform ui)
	{
		UI_LevelSelect_Controller view = Obj("LevelSelect", ui).AddComponent<UI_LevelSelect_Controller>();
		view.levelScreen = Panel("levelScreen", view.transform);
		view._Tween_LevelScreen = Enter("_Tween_LevelScreen", view.levelScreen);
		UI_LevelSelect_Manager manager = Obj("LevelManager", view.levelScreen.transform).AddComponent<UI_LevelSelect_Manager>();
		view.level_manager = manager;
		manager.ScrollView = Obj("ScrollView", manager.transform).AddComponent<UIScrollView>();
		manager.GridParent = Obj("Grid", manager.ScrollView.transform).AddComponent<UIGrid>();
		manager.GridParent.arrangement = UIGrid.Arrangement.Vertical;
		manager.ListParent = manager.GridParent.transform;
		// LevelItems is called before Fill.
		LevelItems(manager);
		Fill(manager);
		return view;
	}

	static BaseUIView GameplayView(Transform ui)
	{
		UI_Gameplay_Controller view = Obj("Gameplay", ui).AddComponent<UI_Gameplay_Controller>();
		view.gamePlayScreen = Panel("gamePlayScreen", view.transform);
		// The screen starts inactive; the enter tween's EnableThenPlay activates it.
		view.gamePlayScreen.SetActive(false);
		view.enterAnimation = Enter("enterAnimation", view.gamePlayScreen);
		// A plain Fade, not Exit, so no disable condition is set on it here.
		view.exitAnimation = Fade("exitAnimation", view.gamePlayScreen, 1, 0, 2);
		GameplayParts(view);
		return view;
	}

	static BaseUIView ResultView(Transform ui)
	{
		GameObject screen = Panel("ResultScreen", ui);
		// Unlike the other views, this controller sits on the panel itself rather than on a parent
		// above it.
		UI_ResultScreen_Controller view = screen.AddComponent<UI_ResultScreen_Controller>();
		view._EnterResultScreen = Enter("_EnterResultScreen", screen);
		view._ExitResultScreen = Fade("_ExitResultScreen", screen, 1, 0, 2);
		ResultParts(view);
		return Fill(view);
	}

	static GameObject TopBar(Transform ui)
	{
		CommonTopUI top = Panel("TopBar", ui).AddComponent<CommonTopUI>();
		Themed(top.gameObject.AddComponent<UISprite>().gameObject, THEME_COMPONENT.STATUS_BG);
		top.BtnBack = LabelButton("BtnBack", top.transform, "Kembali");
		top.BtnShop = LabelButton("BtnShop", top.transform, "Toko");
		top.BtnSettings = LabelButton("BtnSettings", top.transform, "Pengaturan");
		// Fill must run before the two Themed calls below, which use currentKeys and currentHint
		// without setting them here.
		Fill(top);
		Themed(top.currentKeys.gameObject, THEME_COMPONENT.TEXT_COLOR);
		Themed(top.currentHint.gameObject, THEME_COMPONENT.TEXT_COLOR);
		return top.gameObject;
	}

	/// <summary>
	/// The pop dialog: a fader, the dialog panel with one header and one content per POP_TYPE, its
	/// buttons, the shop and event views, the unlock animation and the loading screen.
	/// </summary>
	static void Dialog(Transform ui)
	{
		UI_Pop_PopDialog_Controller pop = Obj("PopDialog", ui).AddComponent<UI_Pop_PopDialog_Controller>();
		GameObject fader = Panel("Fader", pop.transform);
		pop._AnimatorFader = Fade("_AnimatorFader", fader, 0, 1, 1);
		GameObject dialog = Panel("Dialog", pop.transform);
		pop._AnimatorDialog = Fade("_AnimatorDialog", dialog, 0, 1, 1);
		GameObject unlocked = Panel("Unlocked", pop.transform);
		Label("Text", unlocked.transform, "Terbuka!");
		pop._AnimatorUnlocked = Fade("_AnimatorUnlocked", unlocked, 0, 1, 1);

		// One header and one content object per POP_TYPE name, in declaration order. Index i reads
		// DialogTexts[i], so DialogTexts needs at least as many rows as POP_TYPE has names, in the
		// same order.
		string[] names = Enum.GetNames(typeof(POP_TYPE));
		pop.DialogHeader = new GameObject[names.Length];
		pop.DialogContent = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			pop.DialogHeader[i] = Obj("Header_" + names[i], dialog.transform);
			pop.DialogContent[i] = Obj("Content_" + names[i], dialog.transform);
			Label("Title", pop.DialogHeader[i].transform, DialogTexts[i][0]);
			// A null content text leaves that content object without a text label.
			if (DialogTexts[i][1] != null)
			{
				Label("Text", pop.DialogContent[i].transform, DialogTexts[i][1]);
			}
		}
		// Casting POP_TYPE to int is used as an array index, so each value must equal the position
		// of its name here.
		Transform ok = pop.DialogContent[(int)POP_TYPE.OK_DIALOG].transform;
		pop._okDialogContent = Label("_okDialogContent", ok);
		Transform shop = pop.DialogContent[(int)POP_TYPE.DIALOG_SHOP].transform;
		pop._shopSprite = Obj("_shopSprite", shop).AddComponent<UISprite>();
		pop._shopLabel = Label("_shopLabel", shop);
		Transform unlockEvent = pop.DialogContent[(int)POP_TYPE.UNLOCK_EVENT_CATEGORY].transform;
		pop._EventImageLoader = Obj("_EventImageLoader", unlockEvent);
		pop._EventLockHeader = Obj("_EventLockHeader", unlockEvent).AddComponent<UI2DSprite>();
		pop._EventLockInfo = Label("_EventLockInfo", unlockEvent);

		// One shared set of buttons serves every dialog type.
		Transform buttons = Obj("Buttons", dialog.transform).transform;
		pop.yesButton = Button("yesButton", buttons, null);
		pop.yesLabel = Label("yesLabel", pop.yesButton.transform);
		pop.noButton = Button("noButton", buttons, null);
		pop.noLabel = Label("noLabel", pop.noButton.transform);
		pop.okDialogButton = Button("okDialogButton", buttons, null);
		pop._okDialogButton = Label("_okDialogButton", pop.okDialogButton.transform);
		pop.iapButton = LabelButton("iapButton", buttons, "Beli");
		pop.eventButton = LabelButton("eventButton", buttons, "Buka");
		pop.closeButton = LabelButton("closeButton", buttons, "Tutup");
		pop.LoadingScreen = Obj("LoadingScreen", pop.transform);
		Label("Text", pop.LoadingScreen.transform, "Mohon tunggu...");
		// The loading screen is built inactive.
		pop.LoadingScreen.SetActive(false);
		// Fill runs only after all the named fields above are assigned.
		Fill(pop);
	}

	/// <summary>
	/// Each POP_TYPE's header and content text, as the dialog prefab holds them.
	/// </summary>
	static readonly string[][] DialogTexts =
	{
		new[] { "Info", null },
		new[] { "Keluar", "Apakah kamu yakin ingin keluar dari permainan?" },
		new[] { "Toko", null },
		new[] { "Bantuan Spesial", "Beli bantuan spesial tanpa menonton video?" },
		new[] { "Bantuan Spesial", "Tonton video untuk mendapatkan bantuan spesial?" },
		new[] { "Puzzle Harian", "Buka semua puzzle harian bulan ini?" },
		new[] { "Puzzle Harian", "Tonton video untuk membuka puzzle tanggal ini?" },
		new[] { "Buka Kategori", "Buka kategori ini dengan " + GameParam.KEY_NEEDED_FOR_UNLOCK_CATEGORY + " kunci?" },
		new[] { "Kategori Spesial", null },
		new[] { "Penilaian", "Apakah kamu suka permainan ini?" },
		new[] { "Penilaian", "Beri kami nilai di toko aplikasi?" },
		new[] { "Penilaian", "Kirim saran kepada kami?" }
	};

	static UI_Pop_Settings_Controller Settings(Transform ui)
	{
		UI_Pop_Settings_Controller settings = Obj("Settings", ui).AddComponent<UI_Pop_Settings_Controller>();
		settings.settingScreen = Panel("settingScreen", settings.transform);
		settings.enterAnimation = Enter("enterAnimation", settings.settingScreen);
		settings.exitAnimation = Fade("exitAnimation", settings.settingScreen, 1, 0, 2);

		UI_Pop_Settings_Manager manager = Obj("SettingsManager", settings.settingScreen.transform).AddComponent<UI_Pop_Settings_Manager>();
		Transform t = manager.transform;
		manager.Btn_Home = LabelButton("Btn_Home", t, "Beranda");
		manager.Btn_HowToPlay = LabelButton("Btn_HowToPlay", t, "Cara Bermain");
		manager.Btn_Shop = LabelButton("Btn_Shop", t, "Toko");
		// The music and SFX buttons start with empty text.
		manager.Btn_Setting_Music = LabelButton("Btn_Setting_Music", t, "");
		manager.Btn_Setting_SFX = LabelButton("Btn_Setting_SFX", t, "");
		manager.Btn_Contact_Us = LabelButton("Btn_Contact_Us", t, "Hubungi Kami");
		manager.Btn_Credits = LabelButton("Btn_Credits", t, "Kredit");
		manager.googleplayButon = Button("googleplayButon", t, null);
		manager.googlePlayBtnLabel = Label("googlePlayBtnLabel", manager.googleplayButon.transform, "Google Play Sign-In");
		manager.Toggle_Themes = Obj("Toggle_Themes", t).AddComponent<UIToggle>();
		Label("Label", manager.Toggle_Themes.transform);
		Fill(manager);
		return settings;
	}

	static UI_Shop_Controller Shop(Transform ui)
	{
		UI_Shop_Controller shop = Obj("Shop", ui).AddComponent<UI_Shop_Controller>();
		shop.ShopScreen = Panel("ShopScreen", shop.transform);
		shop.enterAnimation = Enter("enterAnimation", shop.ShopScreen);
		// Exit deactivates ShopScreen after its fade-out.
		shop.exitAnimation = Exit("exitAnimation", shop.ShopScreen);
		ShopParts(shop);
		return shop;
	}

	static UI_Pop_Credits_Controller Credits(Transform ui)
	{
		UI_Pop_Credits_Controller credits = Obj("Credits", ui).AddComponent<UI_Pop_Credits_Controller>();
		credits.creditScreen = Panel("creditScreen", credits.transform);
		credits.enterAnimation = Enter("enterAnimation", credits.creditScreen);
		credits.exitAnim = Exit("exitAnim", credits.creditScreen);
		credits.textScroll = Obj("textScroll", credits.creditScreen.transform).AddComponent<UIScrollView>();
		GameObject text = Obj("Text", credits.textScroll.transform);
		// A single label holds all the credits text, and its two tweens move and fade it.
		text.AddComponent<UILabel>().text = "Teka Teki Silang\nDesain dan program: tim pengembang\nTerima kasih telah bermain!";
		credits.tweenPosition = text.AddComponent<TweenPosition>();
		// Only the end position is set; the start position keeps the tween's default.
		credits.tweenPosition.to = new Vector3(0, 600, 0);
		credits.tweenPosition.enabled = false;
		credits.tweenAlpha = text.AddComponent<TweenAlpha>();
		credits.tweenAlpha.to = 1;
		credits.tweenAlpha.enabled = false;
		credits.btnReturn = LabelButton("btnReturn", credits.creditScreen.transform, "Kembali");
		return credits;
	}

	static FAQ_Window Faq(Transform ui)
	{
		FAQ_Window faq = Obj("FAQ", ui).AddComponent<FAQ_Window>();
		GameObject fader = Panel("Fader", faq.transform);
		GameObject window = Panel("Window", faq.transform);
		faq._fader = Fade("_fader", fader, 0, 1, 1);
		faq._window = Enter("_window", window);
		// This overrides Enter's default, so the window deactivates after the tween plays back
		// rather than forward. The window is switched off right after, and EnableThenPlay turns it
		// back on when the tween plays.
		faq._window.disableWhenFinished = UIPlayTween.DisableCondition.DisableAfterReverse;
		window.SetActive(false);
		faq.btnClose = LabelButton("btnClose", window.transform, "Tutup");

		FAQ_Scroll scroll = Obj("Scroll", window.transform).AddComponent<FAQ_Scroll>();
		scroll.ContentParent = Obj("Pages", scroll.transform).transform;
		scroll.labelInfo = Label("labelInfo", scroll.transform);
		const int tips = 9;   // FAQ_Scroll's InfoList
		// The pages and the dots are both sized by tips, and the loop fills one page and one dot
		// for each index.
		scroll.Pages = new Transform[tips];
		scroll.NavigationIndicators = new UISprite[tips];
		for (int i = 0; i < tips; i++)
		{
			scroll.Pages[i] = Obj("Page" + i, scroll.ContentParent).transform;
			scroll.NavigationIndicators[i] = Obj("Dot" + i, scroll.transform).AddComponent<UISprite>();
		}
		scroll.Highlight = Color.white;
		scroll.Disabled = Color.grey;
		return faq;
	}

	static TutorialController Tutorials(Transform ui)
	{
		TutorialController tutorials = Obj("Tutorials", ui).AddComponent<TutorialController>();
		// The list holds two prefabs: the gameplay tutorial at index 0 and the main menu tutorial
		// at index 1.
		tutorials.objectsToLoad = TutorialPrefabs();
		return tutorials;
	}
}
