/*
 * Tracks the focused word and its first empty letter, feeds pressed keys into that letter, and
 * compares the letters' inputs with the answer. Focusing a new word unfocuses the old one, resets
 * the pressed-key list and picks a focus letter. Each key press refocuses, writes the input and
 * checks the word. A correct answer starts a routine that completes the word, waits one second and
 * requests the next word. During that routine, isCorrectWordRoutine keeps the delayed back-button
 * re-enable from firing.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class GameplayPuzzleChecker : MonoBehaviour 
{
    public string CurrentFocusAnswer;
    public GameplayPuzzleLetter FocusLetter;
    public GameplayPuzzleWord FocusWord;
    
    /// <summary>
    /// Keys pressed since the current word gained focus, without duplicates. The list is replaced
    /// on each new focus.
    /// </summary>
    public List<GameplayKeyboardItem> PressedKeys;
    private bool isCorrectWordRoutine;
    void OnEnable()
    {
        GameplayEvents.OnFocusGameWordE += OnFocusGameWord;
        GameplayEvents.OnKeyboardPressedE += OnKeyboardPressed;
        GameplayEvents.OnHint_1E += OnHint1;
        GameplayEvents.CheckCurrentFocusWordE += CheckIsWordCorrect;
        GameplayEvents.OnGetFocusLetterE += GetFocusLetter;
        GameplayEvents.OnClearFocusWordE += GameplayEvents_OnClearFocusWordE; 
    }  
    void OnDisable()
    {
        GameplayEvents.OnFocusGameWordE -= OnFocusGameWord;
        GameplayEvents.OnKeyboardPressedE -= OnKeyboardPressed;
        GameplayEvents.OnHint_1E -= OnHint1;
        GameplayEvents.CheckCurrentFocusWordE -= CheckIsWordCorrect;
        GameplayEvents.OnGetFocusLetterE -= GetFocusLetter;
        GameplayEvents.OnClearFocusWordE -= GameplayEvents_OnClearFocusWordE; 
    }

    void GameplayEvents_OnClearFocusWordE()
    {
        FocusWord = null;
    }
    
    void OnHint1()
    {
        if(FocusWord.LetterItems.Count<=0)
        {
            return;
        }
        if(FocusWord.Progress.IsCompleted)
        {
            return;
        }
        
        // Sends a particle trail only to the first letter that is not yet CORRECT, then stops.
        for(int i = 0 ; i < FocusWord.LetterItems.Count;i++)
        {
            if(FocusWord.LetterItems[i].letterState != LETTER_STATE.CORRECT)
            {
                GameplayEvents.OnParticleTrail(FocusWord.LetterItems[i], HintOrigin.HINT_1);
                UI_Event.PlaySfx(SFXState.hint_01_03);
                return;
            }
        }
        
        
    }
    
    
    #region On Events
    
    void OnFocusGameWord(GameplayPuzzleWord word)
    {  
        // Refocusing the same word does nothing, so its pressed keys and focus letter stay as they
        // were.
        if(FocusWord==word)
        {
                return;
        }
        
        UI_Controller.Instance.SettBackButtonState(false);
        UI_Event.OnGameAction();
        if(FocusWord!=null)
        {
            FocusWord.SetFocusWord(false);
        }
        FocusWord = word; 
        FocusWord.SetFocusWord(true);
        
        PressedKeys = new List<GameplayKeyboardItem>();
        GetFocusLetter();
    }
    
    void OnKeyboardPressed(GameplayKeyboardItem key)
    {
        if(!PressedKeys.Contains(key))
        {
            PressedKeys.Add(key);
        }
        
        // The focus letter is recomputed before input, so the key always goes to whichever letter
        // is first EMPTY at this moment.
        GetFocusLetter();
        FocusLetter.InputLetter(key);
        
        CheckIsWordCorrect();
    }
    #endregion

    void GetFocusLetter()
    {
        if(FocusLetter)
        {
            FocusLetter.SetFocusLetter(false);
        }
        // If no letter is EMPTY, the previous focus letter stays assigned but unfocused.
        for(int i = 0 ;i < FocusWord.LetterItems.Count;i++)
        {
            if(FocusWord.LetterItems[i].letterState == LETTER_STATE.EMPTY)
            {
                FocusLetter = FocusWord.LetterItems[i];
                FocusLetter.SetFocusLetter(true);
                break;
            }
        }
        // Every call starts its own half-second wait. After it, the back button is re-enabled
        // unless a correct-word routine is running.
        StartCoroutine(WordSelected());
    }
    void CheckIsWordCorrect()
    {
        // Empty or null inputs add nothing to the string, so with one character per input the
        // lengths match only when every letter is filled. Example: answer CAT with inputs C, A and
        // nothing gives CA, so no check is made. Inputs C, O, T give COT: same length but not
        // equal, so WrongWord runs.
        CurrentFocusAnswer = string.Empty;
        for(int i = 0 ;i < FocusWord.LetterItems.Count;i++)
        {
            CurrentFocusAnswer+= FocusWord.LetterItems[i]._inputLetter;
        }
        if(CurrentFocusAnswer.Length == FocusWord.WordAnswer.Length)
        {
            if(CurrentFocusAnswer.Equals(FocusWord.WordAnswer))
            {
                StartCoroutine(CorrectWord());
            }
            else
            {
                FocusWord.WrongWord();
            }
        }
    }
    
        
    
    IEnumerator CorrectWord()
    {
        // Set first so that WordSelected routines ending during the one-second wait leave the back
        // button disabled.
        isCorrectWordRoutine = true;
        GameplayEvents.OnSetHintButton(false);
        UI_Controller.Instance.SettBackButtonState(false);
        FocusWord.CompleteWord();
        GameEvents.OnCorrectAnswered();
        yield return new WaitForSeconds(1.0f);
        GameplayEvents.OnGetAnotherRandomWord();
        UI_Event.OnGameAction();
        isCorrectWordRoutine = false;
    }
    
    IEnumerator WordSelected()
    {
        yield return new WaitForSeconds(0.5f);
        if(!isCorrectWordRoutine)
        UI_Controller.Instance.SettBackButtonState(true);
    }
}
