/*
 * A static hub of gameplay events: each pair is a public static event plus a static method of
 * matching signature that raises it only when at least one handler is subscribed, so a call with
 * no listeners does nothing instead of throwing. The components in this document subscribe in
 * OnEnable and unsubscribe in OnDisable, so only enabled components hear an event. Handlers run
 * synchronously inside the raising call, in the order they were added. Because the events are
 * static, a subscription lasts until it is removed, not just as long as one scene object.
 */
using System.Collections.Generic;
public class GameplayEvents
{
    public delegate void ButtonActionHandler();
    public delegate void HintButtonHandler(bool isEnable);
    public delegate void OnFocusGameWord_Handler(GameplayPuzzleWord FocusWord);
    public delegate void OnKeyboardPressed_Handler(GameplayKeyboardItem key);
    public delegate void ParticleTrailAnimationHandler (GameplayPuzzleLetter TargetLetter, HintOrigin origin);
    public delegate void GameVFXHandler (UnityEngine.Transform letter_post, PUZZLE_EFFECT effect);
    public delegate void OnGameplayPuzzleGenerated_Handler(List<GameplayPuzzleWord> words);

    //when clicking No enable button
    public static event ButtonActionHandler OnNoWordSelectedE;
    public static void OnNoWordSelected()
    {
        if (OnNoWordSelectedE != null)
        {
            OnNoWordSelectedE();
        }
    }
    //Hint Button
    public static event HintButtonHandler OnSetHintButtonE;
    public static void OnSetHintButton(bool isEnabled)
    {
        if (OnSetHintButtonE != null)
        {
            OnSetHintButtonE(isEnabled);
        }
    }
    
    //focus on game word button
    public static event OnFocusGameWord_Handler OnFocusGameWordE;
    /// <summary>
    /// Both the keyboard generator and the puzzle checker listen. One call rebuilds the keyboard
    /// for the word and moves the checker's focus. The checker ignores a repeat of the word it
    /// already holds, but the keyboard is still rebuilt.
    /// </summary>
    public static void OnFocusGameWord(GameplayPuzzleWord FocusWord)
    {
        if (OnFocusGameWordE != null)
        {
            OnFocusGameWordE(FocusWord);
        }
    }
	public static event ButtonActionHandler OnClearFocusWordE;
	public static void OnClearFocusWord()
	{
		if (OnClearFocusWordE != null)
		{
			OnClearFocusWordE();
		}
	}
    //press key letter button
    public static event OnKeyboardPressed_Handler OnKeyboardPressedE;
    /// <summary>
    /// Raised by a key's button press once the key turns SELECTED. The checker then writes that key
    /// into the first empty letter of the focused word and rechecks the answer.
    /// </summary>
    public static void OnKeyboardPressed(GameplayKeyboardItem key)
    {
        if (OnKeyboardPressedE != null)
        {
            OnKeyboardPressedE(key);
        }
    }
    
    //hint action
    public static event ButtonActionHandler OnHint_1E;
    public static void OnHint_1()
    {
        if (OnHint_1E != null)
        {
            OnHint_1E();
        }
    }
    public static event ButtonActionHandler OnHint_2E;
    public static void OnHint_2()
    {
        if (OnHint_2E != null)
        {
            OnHint_2E();
        }
    }
    public static event ButtonActionHandler OnHint_3E;
    public static void OnHint_3()
    {
        if (OnHint_3E != null)
        {
            OnHint_3E();
        }
    }
    
    //main game funcs
    public static event ButtonActionHandler CheckCurrentFocusWordE;
    /// <summary>
    /// One call both rebuilds the keyboard from the current word and makes the checker compare the
    /// typed letters with the answer.
    /// </summary>
    public static void CheckCurrentFocusWord()
    {
        if (CheckCurrentFocusWordE != null)
        {
            CheckCurrentFocusWordE();
        }
    }
    
    //fx
    public static event ParticleTrailAnimationHandler OnParticleTrailE;
    /// <summary>
    /// Hint 1 raises this for the first non-CORRECT letter of the focused word. Hint 3 raises it
    /// once for each of up to three random non-CORRECT letters.
    /// </summary>
    public static void OnParticleTrail(GameplayPuzzleLetter TargetLetter, HintOrigin origin)
    {
        if (OnParticleTrailE != null)
        {
            OnParticleTrailE(TargetLetter, origin);
        }
    }
    
    public static event GameVFXHandler GameVFXE;
    public static void GameVFX(UnityEngine.Transform letter_post, PUZZLE_EFFECT effect)
    {
        if (GameVFXE != null)
        {
            GameVFXE(letter_post, effect);
        }
    }
    
    
    //gameplay
    public static event ButtonActionHandler OnGetAnotherRandomWordE;
    /// <summary>
    /// Raised one second after a correct word. The generator answers by focusing the first
    /// uncompleted word, or by completing the puzzle when none remain.
    /// </summary>
    public static void OnGetAnotherRandomWord()
    {
        if (OnGetAnotherRandomWordE != null)
        {
            OnGetAnotherRandomWordE();
        }
    }
    
    public static event ButtonActionHandler OnGetFocusLetterE;
    public static void OnGetFocusLetter()
    {
        if (OnGetFocusLetterE != null)
        {
            OnGetFocusLetterE();
        }
    }
    
    public static event ButtonActionHandler OnPuzzleCorrectE;
    public static void OnPuzzleCorrect()
    {
        if (OnPuzzleCorrectE != null)
        {
            OnPuzzleCorrectE();
        }
    }
    public static event ButtonActionHandler OnPuzzleWrongE;
    public static void OnPuzzleWrong()
    {
        if (OnPuzzleWrongE != null)
        {
            OnPuzzleWrongE();
        }
    }
    
    public static event OnGameplayPuzzleGenerated_Handler onGameplayPuzzleGeneratedE;
    /// <summary>
    /// Raised once all words have letters, progress and resized cells, carrying the same list the
    /// generator keeps.
    /// </summary>
    public static void OnGameplayPuzzleGenerated(List<GameplayPuzzleWord> words)
    {
        if (onGameplayPuzzleGeneratedE != null)
        {
            onGameplayPuzzleGeneratedE(words);
        }
    }
    
    
}
