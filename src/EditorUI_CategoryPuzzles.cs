/*
 * Edits the puzzles of the chosen category. SetList takes the category's puzzle list by reference,
 * so adds, deletes, moves and generator saves change the category object itself. BackupList holds
 * separate entries kept at the same indices. Each add, delete and move applies the same change to
 * both lists, which lets Reset rebuild the puzzle at currentIndex from its backup. After a change
 * the form, the list view and the grid generator are refreshed for the selected puzzle.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class EditorUI_CategoryPuzzles : MonoBehaviour
{
    /// <summary>
    /// Selected puzzle, or -1 when the list is empty; the form shows this plus one.
    /// </summary>
    public int currentIndex;

    public PuzzleGenerator _generator;

    public EditorUI_CategoryPuzzlesForm _form;
    public EditorUI_CategoryPuzzlesList _list;

   

    public Button btnIndex_Up;
    public Button btnIndex_Down;
    public Button btnDeleteFromList;
    public Button btnAddToList;

    public Button btnResetData;

    public List<PuzzleModel> PuzzleList;
    public List<PuzzleModel> BackupList;

    private void OnEnable()
    {
        CE_Event.OnSetPuzzleListE += SetList;
    }

    private void OnDisable()
    {
        CE_Event.OnSetPuzzleListE -= SetList;
    }
    // Start is called before the first frame update
    void Start()
    {
        btnIndex_Up.onClick.AddListener(MoveIndex_Up);
        btnIndex_Down.onClick.AddListener(MoveIndex_Down);
        btnDeleteFromList.onClick.AddListener(OnDelete);
        btnAddToList.onClick.AddListener(OnAddNew);

        btnResetData.onClick.AddListener(OnResetData);
    }

    void SetBackupData(PuzzleCategoryModel data)
    {
        BackupList = data.category_puzzles;
    }


    /// <summary>
    /// Called when a category is chosen; it assumes BACKUP_DATA is already set. A category with no
    /// puzzles selects nothing (index -1) until one is added.
    /// </summary>
    void SetList(List<PuzzleModel> parentList)
    {
        PuzzleList = parentList;
        // BACKUP_DATA must already hold the chosen category; the pickers ensure this by raising
        // the backup event before the list event.
        BackupList = EditorUI_Category.Instance.BACKUP_DATA.category_puzzles;
        currentIndex = 0;

        if (PuzzleList.Count == 0)
        {
            currentIndex = -1;
            _list.UpdateList(PuzzleList, onChildPress);
            return;
        }

        PuzzleModel puzzle_data = PuzzleList[currentIndex];
        _list.UpdateList(PuzzleList, onChildPress);
        _form.UpdateFormView(currentIndex, puzzle_data);
        // The generator is only fed when the puzzle has words, so an empty puzzle leaves the
        // previous grid in place.
        if (puzzle_data.puzzle_words != null && puzzle_data.puzzle_words.Count > 0)
        {
            _generator.SetGrids(puzzle_data.puzzle_words);
        }
    }


    void onChildPress(int index)
    {
        Debug.Log("onChildPress " + index + " while PuzzleList.count " + PuzzleList.Count);


        // Out-of-range indices are ignored; OnDelete relies on this when it passes -1 after
        // removing the last puzzle.
        if (index < 0)
        {
            return;
        }

        if (index >= PuzzleList.Count)
        {
            return;
        }

        _list.SetHighlightAtIndex(index);

        currentIndex = index;
        PuzzleModel puzzle_data = PuzzleList[currentIndex];
        _form.UpdateFormView(currentIndex, puzzle_data);
        if (puzzle_data.puzzle_words != null && puzzle_data.puzzle_words.Count > 0)
        {
            _generator.SetGrids(puzzle_data.puzzle_words);
        }
    }

    void OnDelete()
    {
        Debug.Log("OnDelete " + currentIndex + " while PuzzleList.count " + PuzzleList.Count);


        if (currentIndex < 0 || currentIndex >= PuzzleList.Count)
        {
            return;
        }

        PuzzleList.RemoveAt(currentIndex);
        BackupList.RemoveAt(currentIndex);
        // Keeps the selection on the row now at the deleted position, or on the new last row. With
        // 3 puzzles, deleting index 2 leaves 2 and selects index 1; deleting the only puzzle sets
        // -1.
        if (currentIndex > PuzzleList.Count - 1)
        {
            currentIndex = PuzzleList.Count - 1;
        }

        _list.UpdateList(PuzzleList, onChildPress);

        onChildPress(currentIndex);
    }

    void OnAddNew()
    {
        if (!_form.CheckPuzzleSettings())
        {
            return;
        }

        _form.UpdateInfo("Puzzle Settings is OK , Add to List", "lime");
        AddPuzzle(_form.puzzle_questions.text, _form.puzzle_answers.text);


        currentIndex = PuzzleList.Count - 1;
    }

    void OnResetData()
    {
        if (currentIndex < 0 || currentIndex >= PuzzleList.Count)
        {
            return;
        }

        // The slot gets a new PuzzleModel constructed from the backup entry, not the backup object
        // itself, and onChildPress then redraws the form and grid with it.
        PuzzleList[currentIndex] = new PuzzleModel(BackupList[currentIndex]);

        onChildPress(currentIndex);
    }

    public void AddPuzzle(string question, string answers)
    {
        PuzzleModel newPuzzle = new PuzzleModel();
        newPuzzle.puzzle_questions = question;
        // Answers are split on commas with no trimming, so "CAT, DOG" gives the words "CAT" and "
        // DOG".
        string[] ansList = answers.Split(',');
        for (int i = 0; i < ansList.Length; i++)
        {
            PuzzleWordModel newWord = new PuzzleWordModel();
            newWord.word = ansList[i];
            newPuzzle.puzzle_words.Add(newWord);
        }


        PuzzleList.Add(newPuzzle);
        // A copy goes into BackupList at the same index, so moves, deletes and Reset keep working.
        BackupList.Add(new PuzzleModel(newPuzzle));

        currentIndex = PuzzleList.Count - 1;

        _form.UpdateFormView(currentIndex, newPuzzle);
        _list.UpdateList(PuzzleList, onChildPress);
    }

    public void AddPuzzle(PuzzleModel puzzle_data)
    {
        PuzzleList.Add(puzzle_data);
        BackupList.Add(new PuzzleModel(puzzle_data));

        currentIndex = PuzzleList.Count - 1;

        _form.UpdateFormView(currentIndex, puzzle_data);
        _list.UpdateList(PuzzleList, onChildPress);

        // The backup holds a copy, as in the other overload, so Reset can restore the puzzle.
        _generator.AddVirginModel(puzzle_data);
    }

    void MoveIndex_Down()
    {
        // No-op on the last row: with 3 puzzles and currentIndex 2, 3 > 2 returns.
        if (currentIndex + 1 > PuzzleList.Count - 1)
        {
            return;
        }


        var tempCurrent = PuzzleList[currentIndex];
        var temp = PuzzleList[currentIndex + 1];

        PuzzleList[currentIndex] = temp;
        PuzzleList[currentIndex + 1] = tempCurrent;


        PuzzleModel backupCurrent = BackupList[currentIndex];
        PuzzleModel backupTemp = BackupList[currentIndex + 1];

        BackupList[currentIndex] = backupTemp;
        BackupList[currentIndex + 1] = backupCurrent;

        // The selection follows the moved puzzle, and onChildPress below re-highlights its new
        // row.
        currentIndex += 1;

        _form.UpdateFormView(currentIndex, PuzzleList[currentIndex]);
        _list.UpdateList(PuzzleList, onChildPress);

        onChildPress(currentIndex);
    }

    void MoveIndex_Up()
    {
        // No-op on the first row and when nothing is selected (-1).
        if (currentIndex - 1 < 0)
        {
            return;
        }


        var tempCurrent = PuzzleList[currentIndex];
        var temp = PuzzleList[currentIndex - 1];

        PuzzleList[currentIndex] = temp;
        PuzzleList[currentIndex - 1] = tempCurrent;


        PuzzleModel backupCurrent = BackupList[currentIndex];
        PuzzleModel backupTemp = BackupList[currentIndex - 1];

        BackupList[currentIndex] = backupTemp;
        BackupList[currentIndex - 1] = backupCurrent;


        currentIndex -= 1;

        _form.UpdateFormView(currentIndex, PuzzleList[currentIndex]);
        _list.UpdateList(PuzzleList, onChildPress);

        onChildPress(currentIndex);
    }

    public void PushCurrentToGrids()
    {
        // The generator is given the answers typed in the form and is then cleared and reshuffled;
        // nothing in PuzzleList changes here.
        _generator.PuzzleAnswers = _form.puzzle_answers.text;
        _generator.ClearBoard();
        _generator.ReshufflePuzzle();
    }

    public void SavePuzzleChanges()
    {
        if (currentIndex < 0)
        {
            return;
        }

        // Writes the generator's placed words into the working puzzle only. BackupList is
        // untouched, so Reset can still restore the earlier words.
        PuzzleList[currentIndex].puzzle_words = _generator.PlacedPuzzle;
    }

}
