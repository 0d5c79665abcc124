/*
 * One key of the answer keyboard, moving between AVAILABLE, SELECTED and DELETED. Pressing an
 * available key selects it and raises the keyboard-pressed event. Pressing a selected key clears
 * the puzzle letter coupled to it and makes the key available again. Deleted keys ignore presses.
 * A highlight or delete tween mirrors each state change.
 */
using UnityEngine;

public class GameplayKeyboardItem : MonoBehaviour 
{
    //hide barAnim
    public Transform _KeyItem;
    public UIButton _button;
    public UILabel _labelContent;
    public KeyboardState _state;
    public string keyValue;
    #region Tween
    public UIPlayTween ShowTween;
    public UIPlayTween HighlightTween;
    public UIPlayTween DeleteTween;
    #endregion
    
    private GameplayPuzzleLetter coupleLetter;
    
    void Start()
    {
        // Clearing first leaves this press handler as the button's only click delegate.
        _button.onClick.Clear();
        _button.onClick.Add(new EventDelegate(OnButtonPress));
    }

    void OnButtonPress()
    {
        // The click sound plays before the guards, so even ignored presses are heard.
        UI_Event.PlaySfx(SFXState.gameplay_keyboard);
        if(!UI_Controller.Instance.isCanPressButton)
        {
            return;
        }
        if(_state == KeyboardState.DELETED)
        {
            return;
        }
        if(_state == KeyboardState.AVAILABLE)
        {
            _state = KeyboardState.SELECTED;
            GameplayEvents.OnKeyboardPressed(this);
        }
        else
        {
            // The Unity object test skips the clear when no letter is coupled or the coupled one
            // was destroyed.
            if(coupleLetter)
            {
                coupleLetter.ClearLetter();
                coupleLetter = null;
            }
            _state = KeyboardState.AVAILABLE;
        }
        AnimateButtonState();
    }
    public void InitKey(PuzzleLetterProgressModel KeyboardLetterProgress)
    {
        keyValue = KeyboardLetterProgress.letterValue;
        _labelContent.text = keyValue;
        // A letter that is already CORRECT gets its key marked DELETED and shrunk to zero scale.
        // The key keeps its place in the grid but cannot be pressed.
        if(KeyboardLetterProgress.letter_state==LETTER_STATE.CORRECT)
        {
            _state = KeyboardState.DELETED;
            HighlightTween.DisableAllTween();
            _KeyItem.localScale = Vector3.zero;
        }
        else
        {
            _state = KeyboardState.AVAILABLE;
            _KeyItem.localScale = Vector3.one;
            HighlightTween.Play(false);
        }
        
        ShowTween.Play(true); 
    }
    public void CoupleWithLetterItem(GameplayPuzzleLetter letterItem)
    {
        coupleLetter = letterItem;
    }
    
    /// <summary>
    /// Only a SELECTED key changes. Unlike a second press, this leaves any coupled letter
    /// untouched.
    /// </summary>
    public void Unselect()
    {
        if(_state == KeyboardState.DELETED)
        {
            return;
        }
        if(_state == KeyboardState.SELECTED)
        {
            _state = KeyboardState.AVAILABLE;
            HighlightTween.Play(false);
        }
    }
    
    private void AnimateButtonState()
    {
        switch(_state)
        {
            case KeyboardState.AVAILABLE:
                HighlightTween.Play(false);
                break;
            case KeyboardState.SELECTED:
                HighlightTween.Play(true);
                break;
            case KeyboardState.DELETED:
                DeleteTween.Play(true);
                break;
            default:
                break;
        }
    }
    
}
