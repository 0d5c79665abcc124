/*
 * Shows and hides the main menu, which holds the daily, main and event category screens behind a
 * swipeable scroll. ShowAction rebuilds the main and event lists, plays the enter tweens, and when
 * the main-category tween finishes shows only the sub-screen matching mainMenuScroll.currentState.
 * The caller's show callback is stored and runs only when that sub-screen reports completion.
 * HideAction disables swiping, reverses the tweens, hides all three sub-screens and runs the
 * stored hide callback when the main-category tween finishes.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class UI_MainMenu_Controller : BaseUIView {
    public MainMenuScroll mainMenuScroll;
    public UI_Category_Main main_screen_controller;
    public UI_Category_Event event_screen_controller;
    public UI_Category_Daily daily_screen_controller;

    public GameObject NewsScrollView;
    public GameObject MainCategoryScreen;

    public UIPlayTween TweenEnterTopBar;
    public UIPlayTween _Tween_Enter_MainCategoryScreen;
    public UIPlayTween _Tween_Enter_MainMenuPanel;

    /// <summary>
    /// Stored so the callbacks survive until the tween and sub-screen completions that run them.
    /// </summary>
    System.Action showCallback, hideCallback;

    public override void ShowAction(System.Action callback) {       
        showCallback = callback;
        NewsScrollView.SetActive(true);        

        _Tween_Enter_MainCategoryScreen.onFinished.Clear();
        _Tween_Enter_MainCategoryScreen.onFinished.Add(new EventDelegate(OnShowComplete));

        main_screen_controller.GenerateList();
        event_screen_controller.GenerateList();

        TweenEnterTopBar.Play();
        _Tween_Enter_MainMenuPanel.Play();
        _Tween_Enter_MainCategoryScreen.Play();
    }

    private void OnShowComplete() {        
        GenerateAndShowView();
        // Swiping is enabled only after the enter tween and panel move, and is disabled again
        // first thing in HideAction.
        mainMenuScroll.MovePanels();
        mainMenuScroll.isCanSwipe = true;
    }

    void GenerateAndShowView() {
        // A state outside the three handled cases shows no sub-screen, so the stored show callback
        // never runs.
        switch (mainMenuScroll.currentState) {

            case MainMenuState.DAILY_CATEGORY:
                daily_screen_controller.ShowView(OnMenuShowComplete);
                break;

            case MainMenuState.MAIN_CATEGORY:
                main_screen_controller.ShowView(OnMenuShowComplete);
                break;

            case MainMenuState.EVENT_CATEGORY:
                event_screen_controller.ShowView(OnMenuShowComplete);
                break;

            default:
                break;
        }
    }

    void OnMenuShowComplete() {
        if (showCallback != null)
            showCallback();
    }

    public override void HideAction(System.Action callback) {
        hideCallback = callback;
        mainMenuScroll.isCanSwipe = false;
        NewsScrollView.SetActive(false);

        _Tween_Enter_MainMenuPanel.Play(false);
        _Tween_Enter_MainCategoryScreen.Play(false);

        daily_screen_controller.HideView();
        main_screen_controller.HideView();
        event_screen_controller.HideView();

        _Tween_Enter_MainCategoryScreen.onFinished.Clear();
        // The hide callback runs only when the reversed main-category tween finishes.
        _Tween_Enter_MainCategoryScreen.onFinished.Add(new EventDelegate(OnHideComplete));
    }

    private void OnHideComplete() {
        if (hideCallback != null)
            hideCallback();
    }
}
