// The older menu (the player's --scene OldMenu; the boot scene never reaches it): MenuUIController
// with its windows, MenuButtonController's buttons, the window managers with their enter and exit
// UIPlayTweenPlayer groups, the level items, a SceneController, and a UI_Controller that LevelItem
// asks whether buttons may be pressed.
using UnityEngine;
using static SceneKit;

public static class OldMenuScene
{
	public const int BuildIndex = 10;

	public static void Build()
	{
		GameObject root = Root("OldMenu");
		Obj("UI_Controller", root.transform).AddComponent<UI_Controller>().isCanPressButton = true;
		Obj("SceneController", root.transform).AddComponent<SceneController>();

		// Fill creates the windows, each a child named after its field.
		MenuUIController menu = Add<MenuUIController>("Menu", root.transform);
		Label("Title", menu.StartWindow.transform, "Teka Teki Silang");
		MenuButtonController buttons = menu.gameObject.AddComponent<MenuButtonController>();
		buttons.startButton = Button("startButton", menu.StartWindow.transform, null);
		buttons.backButton = Button("backButton", menu.TopBar.transform, null);
		buttons.optionButton = Button("optionButton", menu.TopBar.transform, null);
		buttons.shopButton = Button("shopButton", menu.TopBar.transform, null);
		buttons.categoryPanelButton = Button("categoryPanelButton", menu.MenuPanel.transform, null);
		buttons.dailyPanelButton = Button("dailyPanelButton", menu.MenuPanel.transform, null);
		buttons.sponsorPanelButon = Button("sponsorPanelButon", menu.MenuPanel.transform, null);

		CategoryScreenManager category = menu.CategoryWindow.AddComponent<CategoryScreenManager>();
		category.playTween = Tweens(menu.CategoryWindow, "Kategori", out category.tweenGroupEnter, out category.tweenGroupExit);
		DailyScreenManager daily = menu.DailyPuzzleWindow.AddComponent<DailyScreenManager>();
		daily.playTween = Tweens(menu.DailyPuzzleWindow, "Teka-teki harian", out daily.tweenGroupEnter, out daily.tweenGroupExit);
		SponsorScreenManager sponsor = menu.SponsorPuzzleWindow.AddComponent<SponsorScreenManager>();
		sponsor.playTween = Tweens(menu.SponsorPuzzleWindow, "Teka-teki sponsor", out sponsor.tweenGroupEnter, out sponsor.tweenGroupExit);
		// A category's entry opens the level window, as the inspector joins its button to the event.
		Label("Label", Button("CategoryItem", menu.CategoryWindow.transform, () => ScreenEventManager.OnGoToLevelScreen(1)).transform, "Kategori 1");
		LevelScreenManager level = menu.LevelWindow.AddComponent<LevelScreenManager>();
		level.playTween = Tweens(menu.LevelWindow, "Pilih babak", out level.tweenGroupEnter, out level.tweenGroupExit);
		for (int i = 1; i <= 3; i++)
		{
			GameObject go = Obj("Level" + i, menu.LevelWindow.transform);
			go.AddComponent<UIButton>();
			LevelItem item = go.AddComponent<LevelItem>();
			item.levelLabel = Label("levelLabel", go.transform, "Babak " + i);
			// Enabled, so it plays in when the level window shows; the item's exit plays it back.
			Fade(go, 0.3f);
			item.enterTween = go.AddComponent<UIPlayTween>();
		}

		OptionManager option = Fill(menu.OptionWindow.AddComponent<OptionManager>());
		Label("Title", option.transform, "Pengaturan");
		Title(option.TutorialWindow, "Cara bermain");
		Title(option.CreditWindow, "Kredit");
		Title(option.ContactUsWindow, "Hubungi kami");
		Label("Title", menu.ShopWindow.transform, "Toko");
		menu.ShopWindow.AddComponent<ShopScreenManager>();

		root.SetActive(true);
	}

	static void Title(GameObject window, string text)
	{
		Label("Title", window.transform, text);
		window.SetActive(false);
	}

	static TweenAlpha Fade(GameObject target, float duration)
	{
		TweenAlpha fade = target.AddComponent<TweenAlpha>();
		fade.from = 0;
		fade.to = 1;
		fade.duration = duration;
		return fade;
	}

	/// <summary>
	/// A window that fades in and out: one UIPlayTween on it, played forward by the enter group and
	/// backward by the exit group.
	/// </summary>
	static UIPlayTween Tweens(GameObject window, string title, out UIPlayTweenPlayer enter, out UIPlayTweenPlayer exit)
	{
		window.AddComponent<UIPanel>().alpha = 0;
		Label("Title", window.transform, title);
		Fade(window, 0.3f).enabled = false;
		UIPlayTween play = Obj("playTween", window.transform).AddComponent<UIPlayTween>();
		play.tweenTarget = window;
		enter = Group(play, true);
		exit = Group(play, false);
		return play;
	}

	static UIPlayTweenPlayer Group(UIPlayTween play, bool forward)
	{
		UIPlayTweenPlayer group = play.gameObject.AddComponent<UIPlayTweenPlayer>();
		group.isForward = forward;
		group.enabled = false;
		return group;
	}
}
