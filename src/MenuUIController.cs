/*
 * Keeps a stack of window names whose top is the window on screen, and switches GameObjects to
 * match. Screen events, Escape and horizontal mouse swipes call the handlers. Full-screen handlers
 * hide every window, show their own and push its name; the category, sponsor and daily handlers
 * skip when already on top. Settings and shop open over the current window. OnBackButtonPressed
 * pops, plays the relevant close tween, re-runs the handler for the window now on top, then pops
 * again to balance that handler's push. Every pop is guarded, so the start-screen entry from Start
 * always stays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuUIController: MonoBehaviour {

    public WindowName currentWindow = WindowName.StartScreen;
    public Stack<WindowName> windowStack = new Stack<WindowName>();

    public GameObject TopBar;
    public GameObject StartWindow;
    public GameObject CategoryWindow;
    public GameObject LevelWindow;
    public GameObject SponsorPuzzleWindow;
    public GameObject DailyPuzzleWindow;
    public GameObject OptionWindow;
    public GameObject ShopWindow;
    public GameObject MenuPanel;


    private CategoryScreenManager categoryManager;
    private LevelScreenManager levelManager;
    private DailyScreenManager dailyManager;
    private SponsorScreenManager sponsorManager;

    /// <summary>
    /// Mouse positions at press and release, compared by Swipe.
    /// </summary>
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;

    private void Awake() {
        // Found once among the children; the back handler and openers use them for open and close
        // tweens.
        categoryManager = GetComponentInChildren<CategoryScreenManager>();
        levelManager = GetComponentInChildren<LevelScreenManager>();
        dailyManager = GetComponentInChildren<DailyScreenManager>();
        sponsorManager = GetComponentInChildren<SponsorScreenManager>();
    }
    private void Start() {
        DisableAllWindows();
        MenuPanel.SetActive( false );
        TopBar.SetActive( false );
        StartWindow.SetActive( true );
        windowStack.Push( WindowName.StartScreen );
    }

    private void Update() {

        if( Input.GetKeyDown( KeyCode.Escape ) ) {
            OnBackButtonPressed();
        }

        // Swipe reads the mouse every frame, whatever window is showing.
        Swipe();
    }
    private void OnEnable() {
        ScreenEventManager.onGoingToHomeE += OnGoingToHome;
        ScreenEventManager.onGoToCategoryE += OnCategoryWindow;
        ScreenEventManager.onGoToLevelScreenE += OnGoToLevelScreen;
        ScreenEventManager.onSettingPressedE += OnShowingSetting;
        ScreenEventManager.onShopE += OnGoToShop;
        ScreenEventManager.onGoToSponsorE += OnGoToSponsor;
        ScreenEventManager.onGoToDailyE += OnGoToDaily;
        ScreenEventManager.onBackBtnPressedE += OnBackButtonPressed;
    }

    private void OnBackButtonPressed ()
    {
        // leftWindow is the window being left, read before any pop.
        var leftWindow = windowStack.Peek();
        Debug.Log( "temp = " + leftWindow );

        // Pops only when something sits below, so the bottom entry is never removed.
        if( windowStack.Count > 1 ) { windowStack.Pop(); }

        currentWindow = windowStack.Peek();

        Debug.Log( "current = " + currentWindow );

        // Settings and shop cover the window below without hiding it, so one pop is enough to go
        // back.
        if( leftWindow == WindowName.Shop || leftWindow == WindowName.OptionScreen ) { return; }

        switch( currentWindow ) {
            case WindowName.StartScreen:
                // Example: stack [Start, Category]. The pop leaves [Start], the category close
                // tween plays, and its callback shows the start screen.
                if( leftWindow == WindowName.CategoryScreen ) {
                    Debug.Log( "cat" );
                    categoryManager.Close( () => {
                        Debug.Log( "finish tween" );
                        OnGoingToHome();
                    } );

                }
                break;
            case WindowName.CategoryScreen:
                if( leftWindow == WindowName.LevelScreen ) {//from level
                    // Level to category: the level screen's exit plays first, then the category
                    // window reopens.
                    levelManager.Close( () => {
                        OnCategoryWindow();
                    } );
                }
                break;
            case WindowName.SponsorScreen:
                if( leftWindow == WindowName.CategoryScreen ) {//swiped back to category
                    // As from level, the window opens after the category close tween, once the
                    // last pop has taken its entry off, so the handler's on-top check passes.
                    categoryManager.Close( () => {
                        OnGoToSponsor();
                    } );
                }
                break;
            case WindowName.DailyScreen:
                if( leftWindow == WindowName.CategoryScreen ) {
                    categoryManager.Close( () => {
                        OnGoToDaily();
                    } );
                }
                break;
            // Synchronous handlers push their name again and the final pop removes it. For
            // example, [A, Level, B] becomes [A, Level], then [A, Level, Level], then [A, Level].
            case WindowName.LevelScreen:
                OnGoToLevelScreen( 1 );
                break;
            case WindowName.OptionScreen:
                OnShowingSetting();
                break;
            case WindowName.Shop:
                OnGoToShop();
                break;
            default:
                // Any other window name on top quits the application.
                Application.Quit();
                break;
        }
        if( windowStack.Count > 1 ) { windowStack.Pop(); }
        Debug.Log( "after pop" + windowStack.Peek() );
    }

    /// <summary>
    /// Going home pushes the start screen on top of what remains rather than clearing the stack.
    /// </summary>
    private void OnGoingToHome() {
        DisableAllWindows();
        MenuPanel.SetActive( false );
        TopBar.SetActive( false );
        StartWindow.SetActive( true );
        windowStack.Push( WindowName.StartScreen );
    }
    private void OnCategoryWindow() {

        // Skipping when already on top keeps repeated events or swipes from stacking duplicates or
        // replaying the open tween.
        if( windowStack.Peek() == WindowName.CategoryScreen ) { return; }

        DisableAllWindows();
        MenuPanel.SetActive( true );
        TopBar.SetActive( true );
        CategoryWindow.SetActive( true );
        windowStack.Push( WindowName.CategoryScreen );

        categoryManager.Open( null );
    }
    private void OnGoToSponsor() {

        if( windowStack.Peek() == WindowName.SponsorScreen ) { return; }
        DisableAllWindows();
        SponsorPuzzleWindow.SetActive( true );
        windowStack.Push( WindowName.SponsorScreen );

        sponsorManager.Open( null );
    }
    private void OnGoToDaily() {

        if( windowStack.Peek() == WindowName.DailyScreen ) { return; }

        DisableAllWindows();
        DailyPuzzleWindow.SetActive( true );
        windowStack.Push( WindowName.DailyScreen );

        dailyManager.Open( null );
    }
    /// <summary>
    /// Has no on-top check, so each call pushes another level entry. It hides the menu panel but
    /// leaves the top bar as it is.
    /// </summary>
    private void OnGoToLevelScreen(int level  ) {
        DisableAllWindows();
        MenuPanel.SetActive( false );
        LevelWindow.SetActive( true );
        windowStack.Push( WindowName.LevelScreen );

        levelManager.Open( null );
    }
    /// <summary>
    /// Opens without DisableAllWindows, over the current window, which is why going back from here
    /// only pops.
    /// </summary>
    private void OnShowingSetting() {
        OptionWindow.SetActive( true );
        windowStack.Push( WindowName.OptionScreen );
    }
    private void OnGoToShop() {
        ShopWindow.SetActive( true );
        windowStack.Push( WindowName.Shop );
    }



    private void OnDisable() {
        ScreenEventManager.onGoToCategoryE -= OnCategoryWindow;
        ScreenEventManager.onGoToLevelScreenE -= OnGoToLevelScreen;
        ScreenEventManager.onGoingToHomeE -= OnGoingToHome;
        ScreenEventManager.onSettingPressedE -= OnShowingSetting;
        ScreenEventManager.onShopE -= OnGoToShop;
        ScreenEventManager.onGoToSponsorE -= OnGoToSponsor;
        ScreenEventManager.onGoToDailyE -= OnGoToDaily;
        ScreenEventManager.onBackBtnPressedE -= OnBackButtonPressed;
    }

    /// <summary>
    /// Turns off every window but not the top bar or menu panel, which callers set themselves.
    /// </summary>
    private void DisableAllWindows() {

        StartWindow.SetActive( false );
        CategoryWindow.SetActive( false );
        SponsorPuzzleWindow.SetActive( false );
        DailyPuzzleWindow.SetActive( false );
        LevelWindow.SetActive( false );
        OptionWindow.SetActive( false );
        ShopWindow.SetActive( false );
    }

    public void Swipe() {

        if( Input.GetMouseButtonDown( 0 ) ) {
            firstPressPos = new Vector2( Input.mousePosition.x, Input.mousePosition.y );
        }
        if( Input.GetMouseButtonUp( 0 ) ) {

            secondPressPos = new Vector2( Input.mousePosition.x, Input.mousePosition.y );

            currentSwipe = new Vector2( secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y );

            // After normalising, a y within 0.5 of zero means within 30 degrees of horizontal.
            // Example: a drag of (-100, 20) becomes about (-0.98, 0.20), a left swipe. Releasing
            // at the press point gives a zero vector, which matches neither branch.
            currentSwipe.Normalize();

            currentWindow = windowStack.Peek();

            //swipe left
            if( currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f ) {
                Debug.Log("left swipe");

                // Left goes from category to sponsor and from daily back to category. Right
                // mirrors it, so daily, category and sponsor sit in a row.
                if( currentWindow == WindowName.CategoryScreen ) {
                    OnGoToSponsor();
                } else if( currentWindow == WindowName.DailyScreen ) {
                    OnCategoryWindow();
                } else {
                    return;
                }

            }

            //swipe right
            if( currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f ) {
                Debug.Log( "right swipe" );

                if (currentWindow == WindowName.CategoryScreen)
                {
                    OnGoToDaily();
                }
                else if (currentWindow == WindowName.SponsorScreen)
                {
                    OnCategoryWindow();
                }
                else
                {
                    return;
                }
            }
        }
    }
}
