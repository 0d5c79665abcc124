/*
 * Data models for puzzle progress. PuzzleWordProgressModel holds one word's answer, a state for
 * each answer position and a shuffled keyboard of tiles. The keyboard has the real letters, each
 * tagged with its answer index, plus random decoys tagged -1. Hint and solve methods set positions
 * and their matching tiles to CORRECT, and RemoveRandomLetters retires the decoys once per word.
 * The serializable classes keep their state in public fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CategoryModel : MonoBehaviour
{
    public string categoryName;
    public float categoryProgress;
    public int totalLevel;
    
    public CategoryModel(CategoryDummyCreator.CategoryName name ,float progress, int level)
    {
        categoryName = name.ToString();
        categoryProgress = progress;
        totalLevel = level;
    }

   
    
}

[System.Serializable]
public class PuzzleLetterProgressModel
{
    public string letterValue;
    public LETTER_STATE letter_state;
    /// <summary>
    /// Position of this letter in the answer, or -1 for a decoy tile.
    /// </summary>
    public int letterTrueIndex;

    public PuzzleLetterProgressModel(string letter, int letterIndex)
    {
        letterValue = letter;
        letter_state = LETTER_STATE.EMPTY;
        letterTrueIndex = letterIndex;
    }

    public void SetCondition(LETTER_STATE condition)
    {
        letter_state = condition;
    }
}


[System.Serializable]
public class PuzzleWordProgressModel
{
    public string wordAnswer;
    public int puzzleIndex; //to identity which puzzle, its in
    public PuzzleWordModel WordModel;
    /// <summary>
    /// One state per answer position, indexed like wordAnswer.
    /// </summary>
    public List<LETTER_STATE> LetterStateProgress;
    /// <summary>
    /// Keyboard tiles in shuffled order; tiles for revealed positions and removed decoys are set to
    /// CORRECT.
    /// </summary>
    public List <PuzzleLetterProgressModel> KeyboardLetterProgress;
    /// <summary>
    /// The decoy tiles, which are the same objects as those in KeyboardLetterProgress when freshly
    /// built.
    /// </summary>
    public List<PuzzleLetterProgressModel> RandomLetters;
    public bool IsCompleted;
    public bool IsRandomLetterRemoved;

    public PuzzleWordProgressModel()
    {
        
    }

    /// <summary>
    /// Open words start completed. The first word of the first tutorial puzzle gets a keyboard in
    /// order, with no decoys.
    /// </summary>
    public PuzzleWordProgressModel(PuzzleWordModel data, int index)
    {
        puzzleIndex = index;
		WordModel = data;
        
        if(WordModel.isOpenWord)
        {
            IsCompleted = true;
        }
        else
        {
            IsCompleted = false;
        }

        wordAnswer = data.word;

		if(WordModel == PuzzleDatabase.Instance.tutorialCategory.category_puzzles[0].puzzle_words[0])
        {
            CreateTutorialLetter();
        }
        else
        {
            CreateLetterProgress();
        }

    }

 	private void CreateLetterProgress()
    {
        int dummyLetterNumber = 0;

        // Even-length words get 2 decoys and odd ones 3, so the keyboard always has an even number
        // of tiles, e.g. 4 letters + 2 = 6 tiles, 5 + 3 = 8 tiles.
        if(WordModel.word.Length % 2 == 0)
        {
                dummyLetterNumber = 2;
        }
        else
        {
                dummyLetterNumber = 3;
        }

        LetterStateProgress = new List<LETTER_STATE>();
        KeyboardLetterProgress = new List<PuzzleLetterProgressModel>();
        RandomLetters = new List<PuzzleLetterProgressModel>();
        IsRandomLetterRemoved = false;
        
        for(int i = 0; i < WordModel.word.Length; i ++)
        {
            KeyboardLetterProgress.Add(new PuzzleLetterProgressModel(WordModel.word[i].ToString(),i));
            // Open words are already completed, so every position starts CORRECT.
            if(IsCompleted)
            {
                 LetterStateProgress.Add(LETTER_STATE.CORRECT);
            }
            else
            {
                LetterStateProgress.Add(LETTER_STATE.EMPTY);
            }
        }

        for(int j = 0; j < dummyLetterNumber; j ++)
        {
            // -1 marks a decoy, so lookups by answer index never select it.
            PuzzleLetterProgressModel pmodel = new PuzzleLetterProgressModel(GameParam.GetRandomLetter.ToString(), -1);
            KeyboardLetterProgress.Add(pmodel);
            RandomLetters.Add(pmodel);
        }
        
        if(WordModel.isOpenWord)
        {
            for(int o = 0; o < KeyboardLetterProgress.Count; o++)
            {
                KeyboardLetterProgress[o].letter_state = LETTER_STATE.CORRECT;
            }
        }
        
        // Shuffle only reorders tiles; letterTrueIndex still ties each real tile to its answer
        // position.
        Utility.Shuffle(KeyboardLetterProgress);
    }

    /// <summary>
    /// Reveals one position by setting it and the first tile with a matching letterTrueIndex to
    /// CORRECT, e.g. index 2 marks the tile built from word[2] wherever it was shuffled.
    /// </summary>
    public void CompleteLetterAtIndex(int index)
    {
        LetterStateProgress[index] = LETTER_STATE.CORRECT;
        
        for(int i = 0 ;i < KeyboardLetterProgress.Count; i++)
        {
            if(KeyboardLetterProgress[i].letterTrueIndex == index)
            {
                KeyboardLetterProgress[i].letter_state = LETTER_STATE.CORRECT;
                break;
            }
        }
    }

    /// <summary>
    /// Marks the word completed and sets every keyboard tile, decoys included, to CORRECT.
    /// </summary>
    public void CompleteProgress()
    {
        IsCompleted = true;
        for(int i = 0; i < KeyboardLetterProgress.Count; i++)
        {
            KeyboardLetterProgress[i].letter_state = LETTER_STATE.CORRECT;
        }
    }

    /// <summary>
    /// IsRandomLetterRemoved makes a second call do nothing. Each matched decoy tile is set to
    /// CORRECT and its entry is dropped from RandomLetters.
    /// </summary>
    public void RemoveRandomLetters()
    {
        if(IsRandomLetterRemoved)
        {
            return;
        }
        
        for(int i = 0; i < KeyboardLetterProgress.Count; i ++)
        {
            for(int j = 0; j < RandomLetters.Count; j ++)
            {
                // Matches decoy tiles (true index -1) by letter value, since a reloaded word holds
                // the decoys as separate objects; a real tile with the same letter is never marked.
                if(KeyboardLetterProgress[i].letterTrueIndex == -1 && KeyboardLetterProgress[i].letterValue.Equals(RandomLetters[j].letterValue))
                {                   
                    if(KeyboardLetterProgress[i].letter_state != LETTER_STATE.CORRECT)
                    {
                        KeyboardLetterProgress[i].letter_state = LETTER_STATE.CORRECT;
                        RandomLetters.RemoveAt(j);
                    }                    
                }
            }
        }

        IsRandomLetterRemoved = true;
    }

    /// <summary>
    /// The tutorial keyboard has the answer letters in order, with no decoys and no shuffle.
    /// </summary>
    private void CreateTutorialLetter()
    {
        Debug.Log("create first tutorial word keyboard");

        KeyboardLetterProgress = new List<PuzzleLetterProgressModel>();
        LetterStateProgress = new List<LETTER_STATE>();
        
        for(int i = 0; i < WordModel.word.Length; i ++)
        {
            KeyboardLetterProgress.Add(new PuzzleLetterProgressModel(WordModel.word[i].ToString(),i));
            LetterStateProgress.Add(LETTER_STATE.EMPTY);
        }
    }
}
