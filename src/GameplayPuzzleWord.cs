/*
 * Binds one word's saved progress model to the letter cells that display it. SetLetters must be
 * called before the methods that loop over LetterItems, and LetterItems is indexed in step with
 * Progress.LetterStateProgress. The word pushes open, focus, correct and wrong states to its
 * cells, and cells report solved letters back through SetLetterAtIndexCompleted.
 */
using UnityEngine;
using System.Collections.Generic;
using TTL;


[System.Serializable]
public class GameplayPuzzleWord
{
    public string WordAnswer;
    public PuzzleWordProgressModel Progress;
    public List<GameplayPuzzleLetter> LetterItems;

    public GameplayPuzzleWord(PuzzleWordProgressModel _progress)
    {
        Progress = _progress;
        WordAnswer = Progress.WordModel.word;
    }

    public void SetLetters(List<GameplayPuzzleLetter> letters) { LetterItems = letters; }

    /// <summary>
    /// On load, a completed word or one already opened by a hint shows every letter; otherwise only
    /// the cells saved as CORRECT are opened.
    /// </summary>
    public void SetProgress()
    {
        // if word completed or word already open for hint
        if (Progress.IsCompleted || Progress.WordModel.isOpenWord)
        {
            for (int i = 0; i < LetterItems.Count; i++) LetterItems[i].OpenLetter();
            return;
        }

        // what letter already correct
        for (int i = 0; i < LetterItems.Count; i++)
        {
            if (Progress.LetterStateProgress[i] == LETTER_STATE.CORRECT) LetterItems[i].OpenLetter();
        }
    }

    public void SetFocusWord(bool value)
    {
        for (int i = 0; i < LetterItems.Count; i++) LetterItems[i].SetFocusWord(value);
    }

    /// <summary>
    /// Plays the sound and raises the event first, then marks each cell correct, then completes the
    /// progress.
    /// </summary>
    public void CompleteWord()
    {
        UI_Event.PlaySfx(SFXState.gameplay_correct_answer);

        GameplayEvents.OnPuzzleCorrect();
        for (int i = 0; i < LetterItems.Count; i++) LetterItems[i].CorrectLetter();
        Progress.CompleteProgress();
    }

    public void WrongWord()
    {
        UI_Event.PlaySfx(SFXState.gameplay_wrong);

        GameplayEvents.OnPuzzleWrong();
        for (int i = 0; i < LetterItems.Count; i++) LetterItems[i].WrongLetter();
    }

    /// <summary>
    /// Sets the letter keyboard completed.
    /// </summary>
    /// <param name="letter">Letter.</param>
    public void SetLetterKeyboardCompleted(string letter)
    {
        // Marks only the first keyboard entry with this letter that is not yet CORRECT; a letter
        // that appears twice needs two calls.
        for (int i = 0; i < Progress.KeyboardLetterProgress.Count; i++)
        {
            if (Progress.KeyboardLetterProgress[i].letterValue == letter)
            {
                if (Progress.KeyboardLetterProgress[i].letter_state != LETTER_STATE.CORRECT)
                {
                    Progress.KeyboardLetterProgress[i].letter_state = LETTER_STATE.CORRECT;
                    return;
                }
            }
        }
    }


    public void SetLetterAtIndexCompleted(int index)
    {
        Progress.CompleteLetterAtIndex(index);
    }

    /// <summary>
    /// The progress model picks which letters to remove; every cell then clears any guess that is
    /// not CORRECT.
    /// </summary>
    public void OnHint2()
    {
        Progress.RemoveRandomLetters();
        for (int i = 0; i < LetterItems.Count; i++)
        {
            LetterItems[i].RemoveUnCorrectLetter();
        }
    }

    /// <summary>
    /// IsCompleted becomes true only when every letter state is CORRECT; an empty list counts as
    /// completed.
    /// </summary>
    public void CheckIsWordCompleted()
    {
        for (int i = 0; i < Progress.LetterStateProgress.Count; i++)
        {
            if(Progress.LetterStateProgress[i] != LETTER_STATE.CORRECT)
            {
                Progress.IsCompleted = false;
                return;
            }
        }
        Progress.IsCompleted = true;
    }
}
