/*
 * Serializable record pairing a category and sub-index with question and answer strings.
 */
using System;

[Serializable]
public class PuzzleSubLevel  
{
    public string Category;
    public int SubCategoryIndex;
    public string Questions;
    public string Answers;
}
