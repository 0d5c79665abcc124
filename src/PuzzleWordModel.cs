/*
 * Places one answer word on the puzzle grid by its start position and orientation. Every
 * constructor leaves isOpenWord false.
 */
using UnityEngine;

[System.Serializable]
public class PuzzleWordModel
{
    public string word;
    public Vector2 position;
    public PuzzleOrientation orientation;
    public bool isOpenWord;

    public PuzzleWordModel ()
    {
        word = string.Empty;
        position = Vector2.zero;
        orientation = PuzzleOrientation.NONE;
        isOpenWord = false;
    }

    public PuzzleWordModel (string answer)
    {
        this.word = answer;
        this.position = Vector2.zero;
        this.orientation = PuzzleOrientation.NONE;
        this.isOpenWord = false;
    }

    public PuzzleWordModel (string answer, Vector2 pos, PuzzleOrientation orientation)
    {
        this.word = answer;
        this.position = pos;
        this.orientation = orientation;
        this.isOpenWord = false;
    }

    public int WordLength ()
    {
        return word.Length;
    }

    /// <summary>
    /// Adds the word length along the orientation: "KATA" at (2,4) placed horizontally gives (6,4),
    /// one step past its last letter. Any orientation other than HORIZONTAL, NONE included, is
    /// treated as vertical.
    /// </summary>
    public Vector2 LastPost()
    {
        Vector2 last_post;
        if (orientation == PuzzleOrientation.HORIZONTAL)
        {
            last_post = position + new Vector2 (WordLength (), 0);
        }
        else
        {
            last_post = position + new Vector2 (0, WordLength ());
        }
        return last_post;
    }

}
