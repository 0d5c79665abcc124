/*
 * Represents one grid cell that may be shared by several words. WordParents and
 * LetterIndexInWordParent are parallel lists: each owning word, and this cell's position within
 * it. A pooled cell is reset by Initialize, then gets one SetUp call per owning word. Taps cycle
 * focus between owning words or clear a guess. Keyboard input, hints and correct answers set the
 * shown letter and push completion into every owning word's progress.
 */
using UnityEngine;
using TTL;
using System.Collections.Generic;

public class GameplayPuzzleLetter : MonoBehaviour
{


    #region EControllers


    public GameplayPuzzleLetterAnimator mAnimator;


    #endregion


    #region EVariables


    public UIButton _button;
    public UILabel _labelContent;
    public UISprite _mainSprite;

    /// <summary>
    /// _inputLetter is what the player placed; _trueLetter is the answer given in SetUp.
    /// </summary>
    public string _inputLetter;
    public string _trueLetter;
    public LETTER_STATE letterState = LETTER_STATE.EMPTY;

    /// <summary>
    /// (-1, -1) marks a cell not yet placed on the grid.
    /// </summary>
    public Vector2 GridPost = new Vector2(-1, -1);
    public List<GameplayPuzzleWord> WordParents;
    public List<int> LetterIndexInWordParent;
    /// <summary>
    /// Index into WordParents of the currently focused parent word; each tap advances it, wrapping
    /// back to 0.
    /// </summary>
    public int wordParentIndex;

    public bool isFocusWord = false;
    public bool isFocusLetter = false;

    #endregion




    #region EReferences

    /// <summary>
    /// Keyboard key whose letter is shown here; ClearLetter calls Unselect on it and drops the
    /// link.
    /// </summary>
    GameplayKeyboardItem keyInputReference;


    #endregion




    #region EMonoBehaviours

    void Start()
    {
        // Replaces any handlers already on the button with OnLetterPressed alone.
        _button.onClick.Clear();
        _button.onClick.Add(new EventDelegate(OnLetterPressed));
    }

    #endregion

    #region EPublicMethods

    /// <summary>
    /// Empties both parent lists, resets the grid position, clears the letter and resets the
    /// animator; SetUp must follow for each word that uses the cell.
    /// </summary>
    public void Initialize()
    {
        WordParents = new List<GameplayPuzzleWord>();
        LetterIndexInWordParent = new List<int>();
        GridPost = new Vector2(-1, -1);
        ClearLetter();
        mAnimator.ResetState();
    }

    /// <summary>
    /// Called once per word crossing this cell. Each call appends a parent and its index,
    /// overwrites the grid position and answer, and resets the focus index to 0.
    /// </summary>
    public void SetUp(int letterIndex, string trueAnswer, Vector2 post, GameplayPuzzleWord newParent)
    {
        keyInputReference = null;

        GridPost = post;
        _trueLetter = trueAnswer;
        wordParentIndex = 0;
        isFocusWord = false;
        WordParents.Add(newParent);
        LetterIndexInWordParent.Add(letterIndex);
    }

    /// <summary>
    /// The sprite is 5 units larger than the cell. x is column × cellSize + XOffset and y is −(row
    /// × cellSize) − 60; for example, cellSize 80 at grid (2, 1) gives (160, −140).
    /// </summary>
    public void SetSizeAndGridPost(int cellSize, int XOffset = 0)
    {
        _mainSprite.width = cellSize + 5;
        _mainSprite.height = cellSize + 5;
        Vector3 SpawnCoordinate = new Vector3(GridPost.x * cellSize, (GridPost.y * -cellSize) - 60, 0);
        SpawnCoordinate.x += XOffset;
        transform.localPosition = SpawnCoordinate;
    }

    void OnLetterPressed()
    {

        if (!UI_Controller.Instance.isCanPressButton) return;

        UI_Event.PlaySfx(SFXState.button_positive_over);


        // Solved cells ignore taps.
        if (letterState == LETTER_STATE.CORRECT) return;

        // Tapping a cell in the focused word clears its guess. With a single parent the tap ends
        // there; otherwise focus moves on to the next parent.
        if (isFocusWord)
        {
            ClearLetter();
            // brek the pointer from keyboard
            GameplayEvents.OnGetFocusLetter();
            if (WordParents.Count <= 1) return;
        }

        // For example, with two parents and the index at 1, it wraps to 0.
        wordParentIndex++;
        if (wordParentIndex >= WordParents.Count)
        {
            wordParentIndex = 0;
        }
        
        GameplayEvents.OnFocusGameWord(WordParents[wordParentIndex]);

       

        return;
    }

    public void OpenLetter()
    {
        // CORRECT cells are never cleared by focus loss or by RemoveUnCorrectLetter.
        letterState = LETTER_STATE.CORRECT;
        _inputLetter = _trueLetter;
        _labelContent.text = _trueLetter;
        UpdateProgressToAllWordWithThisLetter();
    }

    public void InputLetter(GameplayKeyboardItem keyInput)
    {
        keyInputReference = keyInput;
        keyInputReference.CoupleWithLetterItem(this);
        letterState = LETTER_STATE.FILLED;
        _inputLetter = keyInputReference.keyValue;
        _labelContent.text = _inputLetter;
        GameplayEvents.OnGetFocusLetter();
    }

    public void ClearLetter()
    {
        letterState = LETTER_STATE.EMPTY;
        _inputLetter = string.Empty;
        _labelContent.text = _inputLetter;
        // A Unity object tests false when it is null or destroyed.
        if (keyInputReference)
        {
            keyInputReference.Unselect();
            keyInputReference = null;
        }
    }

    public void RemoveUnCorrectLetter()
    {
        if (letterState != LETTER_STATE.CORRECT) ClearLetter();
    }

    /// <summary>
    /// Returns early when unchanged, so the animation does not replay; losing word focus also
    /// clears any guess that is not CORRECT.
    /// </summary>
    public void SetFocusWord(bool val)
    {
        if (isFocusWord == val) return;
        isFocusWord = val;
        if (isFocusWord)
        {
            mAnimator.SetState(LetterState.HIGHLIGHT_WORD);
        }
        else
        {
            mAnimator.SetState(LetterState.RELEASE_HIGHLIGHT_WORD);
            if (letterState != LETTER_STATE.CORRECT) ClearLetter();
        }
    }

    public void SetFocusLetter(bool val)
    {
        if (isFocusLetter == val) return;
        isFocusLetter = val;

        if (val) mAnimator.SetState(LetterState.HIGHLIGHT_LETTER);
        else mAnimator.SetState(LetterState.RELEASE_HIGHLIGHT_LETTER);
    }

    /// <summary>
    /// Used for a correctly answered word with a sparkle effect, whereas HintLetter uses the
    /// rectangle effect and then rechecks the focused word.
    /// </summary>
    public void CorrectLetter()
    {
        OpenLetter();
        mAnimator.SetState(LetterState.EFFECT_CORRECT);
        UpdateProgressToAllWordWithThisLetter();
        
        GameplayEvents.GameVFX(this.transform, PUZZLE_EFFECT.SPARKLE);
    }

    public void WrongLetter()
    {
        mAnimator.SetState(LetterState.EFFECT_WRONG);
    }

    public void HintLetter()
    {
        OpenLetter();
        mAnimator.SetState(LetterState.EFFECT_CORRECT);
        UpdateProgressToAllWordWithThisLetter();
        GameplayEvents.GameVFX(this.transform, PUZZLE_EFFECT.RECTANGLE);
        GameplayEvents.CheckCurrentFocusWord();
    }

    #endregion




    #region EPrivateMethods


    /// <summary>
    /// Relies on the parallel lists: the i-th parent word completes the letter at the i-th stored
    /// index.
    /// </summary>
    void UpdateProgressToAllWordWithThisLetter()
    {
        // list letter icon that frequently used in many word
        for (int i = 0; i < WordParents.Count; i++)
        {
            WordParents[i].SetLetterAtIndexCompleted(LetterIndexInWordParent[i]);
        }
    }

    #endregion
}
