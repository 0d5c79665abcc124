/*
 * Tracks a player's progress on one puzzle: the puzzle data, one progress entry per word, a
 * completion flag and a correct-answer count.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PuzzleProgressModel
{
    public string original_puzzle_id;
    public PuzzleModel puzzleData;
    public List<PuzzleWordProgressModel> word_progress;

    public bool IsCompleted;
    public int CorrectAnswer;

    public PuzzleProgressModel ()
    {
        word_progress = new List<PuzzleWordProgressModel> ();
    }

    /// <summary>
    /// Builds one word progress per puzzle word in list order and passes each its index.
    /// original_puzzle_id is also the key this progress is saved under.
    /// </summary>
    public PuzzleProgressModel (string puzzle_id, PuzzleModel puzzle_data)
    {
        original_puzzle_id = puzzle_id;
        this.puzzleData = puzzle_data;
        word_progress = new List<PuzzleWordProgressModel> ();
        CorrectAnswer = 0;

        for (int i = 0; i < puzzle_data.puzzle_words.Count; i++)
        {
            PuzzleWordModel word = puzzle_data.puzzle_words [i];
            PuzzleWordProgressModel progress = new PuzzleWordProgressModel (word, i);
            word_progress.Add (progress);
        }
    }

    public void SetCompleted ()
    {
        IsCompleted = true;
    }

    /// <summary>
    /// Counts the completed words. With 5 words of which 3 are done, it returns 3 and
    /// GetTotalPuzzle returns 5. IsCompleted is set only by SetCompleted and isn't derived from
    /// this count.
    /// </summary>
    public int GetProgress ()
    {
        int answerCount = 0;
        for (int i = 0; i < word_progress.Count; i++)
        {
            if (word_progress [i].IsCompleted)
            {
                answerCount++;
            }
        }
        return answerCount;
    }

    public int GetTotalPuzzle ()
    {
        return word_progress.Count;
    }
    
}
