/*
 * Runs a three-page horizontal menu (daily, main, event) whose parent follows a finger drag and
 * snaps to a page on release. Update gates input, and TouchSwipe maps touch phases onto StartDrag,
 * Drag and EndDrag, which move MainScrollParent directly. EndDrag then either snaps to a page
 * through GoToCategory or tweens back through ReturnSnap. currentState, isSnapping and the
 * tweenPosition finish listener are shared between these paths. GoToCategory sets the state and
 * locks out further snaps; OnSnapComplete runs when the position tween ends, recolours the tabs,
 * shows the page's view and releases the lock.
 */
using UnityEngine;

public class MainMenuScroll : MonoBehaviour
{
    /// <summary>
    /// Checked by Update each frame; while false, no drag input is read.
    /// </summary>
    public bool isCanSwipe = false;
    /// <summary>
    /// Set by GoToCategory and cleared only in OnSnapComplete; while set, GoToCategory ignores
    /// requests and ReturnSnap keeps the pending completion listener.
    /// </summary>
    public bool isSnapping = false;
    /// <summary>
    /// Set during a drag once raw travel passes page_scroll_tolerance; EndDrag reads it to choose
    /// between snapping to a new page and returning.
    /// </summary>
    public bool isCanSnap = false;
    /// <summary>
    /// True from touch-down until the drag first passes start_swipe_tolerance, when swipePoint is
    /// captured.
    /// </summary>
    private bool isFindingSwipePoint = false;

    public MainMenuState currentState;

    public UI_Category_Daily view_daily;
    public UI_Category_Main view_main;
    public UI_Category_Event view_event;

    public Color Dark_Highlight;
    public Color Dark_Normal;
    public Color Light_Highlight;
    public Color Light_Normal;

    private UILabel label_daily;
    private UILabel label_main;
    private UILabel label_event;

    public UIButton BtnPanel_Daily;
    public UIButton BtnPanel_Main;
    public UIButton BtnPanel_Event;

    public Transform MainScrollParent;

    public Transform DailyCategoryScreen;
    public Transform MainCategoryScreen;
    public Transform EventCategoryScreen;

    public TweenPosition tweenPosition;
    public TweenPosition tweenIndicator;

    public CustomScrollView customNewsScroll;

    private float first_pointer_post = 0;
    private float current_pointer_post = 0;

    /// <summary>
    /// Scaled travel since swipePoint. Its sign after the last Drag picks the snap direction in
    /// CheckSnap.
    /// </summary>
    private float deltaPosition = 0;
    private float tresholdDelta = 0f;

    public float page_scroll_tolerance = 150f;
    public float start_swipe_tolerance = 25f;
    /// <summary>
    /// Pointer x where the drag first passed start_swipe_tolerance, so the panel starts following
    /// from there instead of jumping by the tolerance.
    /// </summary>
    private float swipePoint = 0;

    /// <summary>
    /// Parent x at touch-down; Drag offsets from this each frame instead of accumulating.
    /// </summary>
    private float current_parent_post = 0;
    /// <summary>
    /// Spacing between neighbouring pages, and also the bound the parent is clamped to during a
    /// drag.
    /// </summary>
    public float MAIN_CATEGORY_VIEW_WIDTH = 0;
    public float targetXPost = 0f;

    private void OnEnable ()
    {
        UI_Event.OnChangeColorThemeE += UpdateTabColor;
        UI_Event.OnScreenAnchoredE += UI_Event_OnScreenAnchoredE;
    }
    private void OnDisable ()
    {
        UI_Event.OnChangeColorThemeE -= UpdateTabColor;
        UI_Event.OnScreenAnchoredE -= UI_Event_OnScreenAnchoredE;
    }

    private void UI_Event_OnScreenAnchoredE ()
    {
        // Example: a 1080-wide screen gives 1110, placing the daily page at -1110 and the event
        // page at +1110.
        MAIN_CATEGORY_VIEW_WIDTH = UI_Controller.Instance.ScreenWidth + 30;
        MovePanels();
    }

    // Use this for initialization
    private void Start ()
    {
        isSnapping = false;

        // Tabs go through the same GoToCategory path as a swipe snap, so they share its lock and
        // tween.
        BtnPanel_Main.onClick.Add( new EventDelegate( () =>
        {
            GoToCategory( MainMenuState.MAIN_CATEGORY );
        } ) );

        BtnPanel_Daily.onClick.Add( new EventDelegate( () =>
        {
            GoToCategory( MainMenuState.DAILY_CATEGORY );
        } ) );

        BtnPanel_Event.onClick.Add( new EventDelegate( () =>
        {
            GoToCategory( MainMenuState.EVENT_CATEGORY );
        } ) );

        // Tab colours are applied to the UILabel on each tab button itself.
        label_daily = BtnPanel_Daily.GetComponent<UILabel>();
        label_main = BtnPanel_Main.GetComponent<UILabel>();
        label_event = BtnPanel_Event.GetComponent<UILabel>();

        // Starts on the main page, which matches a parent at x 0.
        currentState = MainMenuState.MAIN_CATEGORY;
        UpdateTabColor();
    }

    /// <summary>
    /// Highlights the label for currentState and dims the other two, using the light or dark
    /// palette from the player setting. It also runs on every theme change.
    /// </summary>
    private void UpdateTabColor ()
    {
        switch ( currentState )
        {
            case MainMenuState.DAILY_CATEGORY:
                if ( GameController.Instance.player_settings.isLightTheme )
                {
                    label_daily.color = Light_Highlight;
                    label_main.color = Light_Normal;
                    label_event.color = Light_Normal;
                }
                else
                {
                    label_daily.color = Dark_Highlight;
                    label_main.color = Dark_Normal;
                    label_event.color = Dark_Normal;
                }
                break;
            case MainMenuState.MAIN_CATEGORY:
                if ( GameController.Instance.player_settings.isLightTheme )
                {
                    label_daily.color = Light_Normal;
                    label_main.color = Light_Highlight;
                    label_event.color = Light_Normal;
                }
                else
                {
                    label_daily.color = Dark_Normal;
                    label_main.color = Dark_Highlight;
                    label_event.color = Dark_Normal;
                }
                break;
            case MainMenuState.EVENT_CATEGORY:
                if ( GameController.Instance.player_settings.isLightTheme )
                {
                    label_daily.color = Light_Normal;
                    label_main.color = Light_Normal;
                    label_event.color = Light_Highlight;
                }
                else
                {
                    label_daily.color = Dark_Normal;
                    label_main.color = Dark_Normal;
                    label_event.color = Dark_Highlight;
                }
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Pages sit one width apart around the main page, so the parent shows daily at +W, main at 0
    /// and event at -W.
    /// </summary>
    public void MovePanels ()
    {
        DailyCategoryScreen.gameObject.SetActive( true );
        MainCategoryScreen.gameObject.SetActive( true );
        EventCategoryScreen.gameObject.SetActive( true );

        DailyCategoryScreen.localPosition = new Vector2( -MAIN_CATEGORY_VIEW_WIDTH, 0 );
        MainCategoryScreen.localPosition = Vector2.zero;
        EventCategoryScreen.localPosition = new Vector2( MAIN_CATEGORY_VIEW_WIDTH, 0 );
    }

    // Update is called once per frame
    private void Update () {

        // Drags are ignored while buttons are locked, or while a popup dialog or the shop is
        // showing.
        if( !isCanSwipe ) { return; }
        if( !UI_Controller.Instance.isCanPressButton ) { return; }
        if( UI_Pop_PopDialog_Controller.Instance.isPopDialogShowed ) { return; }
        if( UI_Controller.Instance.View_Shop.IsShowing ) { return; }

        TouchSwipe();

	}

    private void TouchSwipe()
    {
        if( Input.touchCount > 0 )
        {
            // Only the first touch drives the drag. The drag steps read Input.mousePosition, which
            // Unity fills from the first touch while mouse simulation is on.
            switch( Input.GetTouch( 0 ).phase )
            {
                case TouchPhase.Began:

                    StartDrag();

                    break;
                case TouchPhase.Moved:
                    Drag();
                    break;
                case TouchPhase.Ended:

                    EndDrag();

                    break;
                case TouchPhase.Canceled:
                    // A cancelled touch never moves to a new page: the flag is cleared and the
                    // parent tweens back to the current one.
                    isCanSnap = false;
                    ReturnSnap();
                    break;
                default:
                    break;
            }
        }
    }
    
    /// <summary>
    /// Mouse counterpart of TouchSwipe; it uses the left button's down, held and up states for the
    /// same three steps.
    /// </summary>
    private void MouseSwipe ()
    {
        if( Input.GetKeyDown( KeyCode.Mouse0 ) )
        {
            StartDrag();
        }

        if( Input.GetKey( KeyCode.Mouse0 ) )
        {
            Drag();
        }

        if( Input.GetKeyUp( KeyCode.Mouse0 ) )
        {
            EndDrag();
        }
    }

    private void StartDrag ()
    {
        first_pointer_post = Input.mousePosition.x;
        current_parent_post = MainScrollParent.localPosition.x;
        isFindingSwipePoint = true;
    }
    private void Drag ()
    {
        current_pointer_post = Input.mousePosition.x;
        // Raw travel from touch-down; it is used only against the two tolerances.
        tresholdDelta = current_pointer_post - first_pointer_post;

        if( Mathf.Abs( tresholdDelta ) > start_swipe_tolerance )
        {
            // While the news scroll view is being dragged, the page does not follow.
            if( customNewsScroll.isDragging ) { return; }


            if( isFindingSwipePoint )
            {
                isFindingSwipePoint = false;
                swipePoint = Input.mousePosition.x;
            }

            // Example: touch-down at 100, tolerance first passed at 130, pointer now at 230 gives
            // (230 - 130) * 1.5 = 150. A parent that started at 0 then moves to 150.
            deltaPosition = ( current_pointer_post - swipePoint ) * 1.5f;

            targetXPost = current_parent_post + deltaPosition;

            // The clamp keeps the parent from going past the daily or event page.
            if( targetXPost < -MAIN_CATEGORY_VIEW_WIDTH ) { targetXPost = -MAIN_CATEGORY_VIEW_WIDTH; }
            if( targetXPost > MAIN_CATEGORY_VIEW_WIDTH ) { targetXPost = MAIN_CATEGORY_VIEW_WIDTH; }

            MainScrollParent.localPosition = new Vector3( targetXPost, 0, 0 );

            // Compares raw travel, not the scaled delta, so the default 150 means 150 pointer
            // pixels.
            if( Mathf.Abs( tresholdDelta ) > page_scroll_tolerance )
            {
                isCanSnap = true;
            }
        }

    }
    private void EndDrag ()
    {
        // Only drags past page_scroll_tolerance snap; shorter drags and taps return to the current
        // page.
        if( isCanSnap )
        {
            CheckSnap();
            isCanSnap = false;
        }
        else
        {
            ReturnSnap();
        }
    }

    /// <summary>
    /// Picks a neighbour by the sign of deltaPosition. Positive (dragged right) heads toward daily,
    /// negative toward event. Dragging past an end page, or a zero delta on main, re-snaps to the
    /// current page through GoToCategory.
    /// </summary>
    private void CheckSnap ()
    {
        switch( currentState )
        {
            case MainMenuState.DAILY_CATEGORY:

                if( deltaPosition < 0 )
                {
                    GoToCategory( MainMenuState.MAIN_CATEGORY );
                }
                else
                {
                    GoToCategory( MainMenuState.DAILY_CATEGORY );
                }

                break;
            case MainMenuState.MAIN_CATEGORY:

                if( deltaPosition > 0 )
                {
                    GoToCategory( MainMenuState.DAILY_CATEGORY );
                }
                else if( deltaPosition < 0 )
                {
                    GoToCategory( MainMenuState.EVENT_CATEGORY );
                }
                else
                {
                    GoToCategory( MainMenuState.MAIN_CATEGORY );
                }

                break;
            case MainMenuState.EVENT_CATEGORY:

                if( deltaPosition > 0 )
                {
                    GoToCategory( MainMenuState.MAIN_CATEGORY );
                }
                else
                {
                    GoToCategory( MainMenuState.EVENT_CATEGORY );
                }

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Tweens the parent and indicator back to the page for currentState without changing state.
    /// </summary>
    private void ReturnSnap ()
    {
        float swipe_to = 0;

        switch( currentState )
        {
            case MainMenuState.DAILY_CATEGORY:
                swipe_to = MAIN_CATEGORY_VIEW_WIDTH;
                break;
            case MainMenuState.MAIN_CATEGORY:
                swipe_to = 0;
                break;
            case MainMenuState.EVENT_CATEGORY:
                swipe_to = -MAIN_CATEGORY_VIEW_WIDTH;
                break;
            default:
                break;
        }

        // Outside a snap a tap's tween must not run OnSnapComplete and show the view again.
        if( !isSnapping ) tweenPosition.onFinished.Clear();
        // During a snap the listener stays, so the restarted tween still ends in OnSnapComplete.
        // currentState already holds the target, so the destination is the same.
        PlayTween( tweenPosition, swipe_to );
        // The indicator moves a third as far in the opposite direction. Daily at +W puts it at
        // -W/3, and event puts it at +W/3.
        PlayTween( tweenIndicator, swipe_to / -3f );

    }

    private void GoToCategory ( MainMenuState target_view )
    {
        DebugLog( "isSnapping " + isSnapping );

        // Refused while buttons are locked or while another snap runs; the lock holds until
        // OnSnapComplete.
        if( !UI_Controller.Instance.isCanPressButton )
        {
            DebugLog( "GoToCategory " + target_view + " Fail" );
            return;
        }

        if( isSnapping ) return;

        DebugLog( "GoToCategory " + target_view );

        UI_Event.PlaySfx( SFXState.button_positive );

        UI_Controller.Instance.SettBackButtonState( false );

        // State is set before tweening, so a ReturnSnap during the move still heads for the new
        // page.
        isSnapping = true;
        currentState = target_view;

        TweenIndicatorPost( target_view );
    }

    private void TweenIndicatorPost ( MainMenuState target_view )
    {
        float swipe_to = 0;

        switch( target_view )
        {
            case MainMenuState.DAILY_CATEGORY:
                swipe_to = MAIN_CATEGORY_VIEW_WIDTH;
                break;
            case MainMenuState.MAIN_CATEGORY:
                swipe_to = 0;
                break;
            case MainMenuState.EVENT_CATEGORY:
                swipe_to = -MAIN_CATEGORY_VIEW_WIDTH;
                break;
            default:
                break;
        }

        PlayTween( tweenPosition, swipe_to );
        PlayTween( tweenIndicator, swipe_to / -3f );

        // Clearing first keeps exactly one OnSnapComplete on the position tween, even after
        // repeated snaps.
        tweenPosition.onFinished.Clear();
        tweenPosition.onFinished.Add( new EventDelegate( OnSnapComplete ) );
    }

    /// <summary>
    /// Starts from wherever the transform is now, so a snap continues smoothly from the dragged
    /// position. Only x of the target changes.
    /// </summary>
    private void PlayTween ( TweenPosition tween, float target )
    {
        tween.to.x = target;
        tween.SetStartToCurrentValue();
        tween.ResetToBeginning();
        tween.PlayForward();
    }

    private void OnSnapComplete ()
    {

        // Tabs are recoloured only when the move ends, so the highlight changes together with the
        // page.
        UpdateTabColor();

        switch( currentState )
        {
            case MainMenuState.DAILY_CATEGORY:
                view_daily.ShowView( null );
                break;
            case MainMenuState.MAIN_CATEGORY:
                view_main.ShowView( null );
                break;
            case MainMenuState.EVENT_CATEGORY:
                view_event.ShowView( null );
                break;
            default:
                break;
        }
        // Releasing the lock last lets GoToCategory accept the next request.
        isSnapping = false;
    }

    private void DebugLog ( string msg )
    {
    }
}
