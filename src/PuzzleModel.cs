/*
 * Describes one puzzle: its question text, unlock rule, completion reward and word list.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PuzzleModel
{
    public string puzzle_questions;
    public UnlockModel puzzle_unlock;
    public GameRewardModel puzzle_completed_reward;
    public List<PuzzleWordModel> puzzle_words;

    public PuzzleModel ()
    {
        puzzle_words = new List<PuzzleWordModel> ();
        puzzle_unlock = new UnlockModel ();
        puzzle_completed_reward = new GameRewardModel ();
    }

    /// <summary>
    /// This is a shallow copy. The new model shares the old one's word list and its unlock and
    /// reward objects, so changes made through either show in both.
    /// </summary>
    public PuzzleModel (PuzzleModel old_data)
    {
        puzzle_questions = old_data.puzzle_questions;
        puzzle_unlock = old_data.puzzle_unlock;
        puzzle_completed_reward = old_data.puzzle_completed_reward;
        puzzle_words = old_data.puzzle_words;
    }
}
