/*
 * Decides, per touch gesture, whether a drag pages the main menu horizontally or scrolls the
 * vertical lists. Once the pointer has moved more than swipeTolerance on one axis, it enables
 * MainMenuScroll and disables every scroll view, or the reverse. Releasing re-enables all of them
 * for the next gesture. The same button-lock, dialog and shop gates as the menu scroll apply.
 */
using UnityEngine;

public class ScrollViewActivator : MonoBehaviour
{

    public MainMenuScroll mainMenuScroll;
    public UIScrollView[] scrollViews;

    private float horizontalMovement = 0f;
    private float verticalMovement = 0f;

    public float swipeTolerance = 5f;
    private Vector3 firstPos;

    private bool isFindingPoint = false;

    /// <summary>
    /// Result of IsCanSwipes; recomputed only on frames with a touch down.
    /// </summary>
    public bool _isCanSwipe = false;

    private void Update()
    {
        TouchSwipe();
    }

    private bool IsCanSwipes ()
    {
        if( !UI_Controller.Instance.isCanPressButton ) { return false; }
        if( UI_Pop_PopDialog_Controller.Instance.isPopDialogShowed ) { return false; }
        if( !UI_Controller.Instance.isCanPressButton ) { return false; }
        if( UI_Controller.Instance.View_Shop.IsShowing ) { return false; }

        return true;
    }

    private void TouchSwipe ()
    {
        if( Input.touchCount > 0 )
        {
            _isCanSwipe = IsCanSwipes(); 

            if( _isCanSwipe )
            {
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
                    default:
                        break;
                }
            }
        }
    }

    private void MouseSwipe ()
    {
        _isCanSwipe = IsCanSwipes();

        if( _isCanSwipe )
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
    }

    private void StartDrag()
    {
        firstPos = Input.mousePosition;
        isFindingPoint = true;
    }
    private void Drag()
    {
        // Measured from touch-down, so the axis is chosen by total travel, not per-frame movement.
        var pointerDelta = Input.mousePosition - firstPos;

        horizontalMovement = pointerDelta.x;
        verticalMovement = pointerDelta.y;
        
        if( isFindingPoint )
        {
            // The vertical test follows in the same frame. A first move past tolerance on both
            // axes therefore ends with the scroll views enabled and the page scroll off.
            if( horizontalMovement > swipeTolerance || horizontalMovement < -swipeTolerance )
            {
                isFindingPoint = false;
                // A disabled MainMenuScroll gets no Update, so it reads no drag input.
                mainMenuScroll.enabled = true;

                for( int i = 0; i < scrollViews.Length; i++ )
                {
                    scrollViews[i].enabled = false;
                }
            }
            if( verticalMovement > swipeTolerance || verticalMovement < -swipeTolerance )
            {
                isFindingPoint = false;
                mainMenuScroll.enabled = false;

                for( int i = 0; i < scrollViews.Length; i++ )
                {
                    scrollViews[i].enabled = true;
                }
            }
        }
    }
    private void EndDrag()
    {
        // Ready to choose an axis again on the next touch.
        isFindingPoint = true;

        mainMenuScroll.enabled = true;

        for( int i = 0; i < scrollViews.Length; i++ )
        {
            scrollViews[i].enabled = true;
        }
    }



}
