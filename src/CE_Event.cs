/*
 * Static events link the category pickers to the editors. A picker raises the backup category
 * first, then the form data, then the puzzle list, and subscribers react in that order. The puzzle
 * editor reads the backup while it handles the list event, so the backup must be raised first.
 * Each raiser does nothing when no handler is attached.
 */
using System.Collections.Generic;
using UnityEngine;

public class CE_Event : MonoBehaviour
{
    public delegate void SetBackupCategoryData(PuzzleCategoryModel data);
    public static event SetBackupCategoryData OnSetBackupCategoryDataE;

    public delegate void SetPuzzleListHandler(List<PuzzleModel> puzzle_list);
    public static event SetPuzzleListHandler OnSetPuzzleListE;

    public delegate void SetFormHandler(int index, PuzzleCategoryModel data, string filename);
    public static event SetFormHandler OnSetFormDataE;


    public static void OnSetBackupCategoryData(PuzzleCategoryModel data)
    {
        if (OnSetBackupCategoryDataE != null)
        {
            OnSetBackupCategoryDataE(data);
        }
    }
    public static void OnSetFormData(int index, PuzzleCategoryModel data, string filename)
    {
        if (OnSetFormDataE != null)
        {
            OnSetFormDataE(index, data, filename);
        }
    }
    public static void OnSetPuzzleList(List<PuzzleModel> puzzle_list)
    {
        if (OnSetPuzzleListE != null)
        {
            OnSetPuzzleListE(puzzle_list);
        }
    }

}
