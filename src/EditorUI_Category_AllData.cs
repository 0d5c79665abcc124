/*
 * Builds categories from a JSON list of row records in a text asset and lists them as buttons.
 * Consecutive rows with the same Category form one category, and each row with a question adds one
 * puzzle whose answers are split on commas. Two separate object graphs are built, a working one
 * and a backup, so edits to the working puzzles leave the backups as loaded. Pressing a category
 * raises the shared events with both.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using UnityEngine.SceneManagement;
using System.Linq;

[System.Serializable]
public class CSV_Puzzle_DataModel
{
    public string Category;

    public string CategoryPartialIndex;

    public string SubCategoryIndex;

    public string Level;

    public string Questions;
    public string Answers;
}


public class EditorUI_Category_AllData : MonoBehaviour
{


    [Header("Load CSV To Game Data Model")]
    public TextAsset all_csv_data;
    public List<CSV_Puzzle_DataModel> AllPuzzleData;

    public List<PuzzleCategoryModel> ConvertedCategory;
    List<PuzzleCategoryModel> BackupCategoryData;
    string previousCategoryName;

    [Header("List View Objects")]
    public GameObject ChildPrefab;
    public Transform ListParent;
    public List<Child_PuzzleList> ChildList;
    int categoryIndex = -1;

    // Start is called before the first frame update
    void Start()
    {

        LoadAndConvertToCategoryModel();
        UpdateList();
    }


    public void LoadAndConvertToCategoryModel()
    {
        AllPuzzleData = JsonConvert.DeserializeObject<List<CSV_Puzzle_DataModel>>(all_csv_data.ToString());
        previousCategoryName = string.Empty;
        categoryIndex = -1;

        ConvertedCategory = new List<PuzzleCategoryModel>();
        BackupCategoryData = new List<PuzzleCategoryModel>();

        for (int i = 0; i < AllPuzzleData.Count; i++)
        {
            // A new category starts only when Category differs from the previous row, so a name
            // that appears again after another category becomes a second category.
            // CategoryPartialIndex only affects the name, taken from the run's first row.
            if (previousCategoryName != AllPuzzleData[i].Category)
            {
                categoryIndex++;

                string category_name = string.Empty;
                if (string.IsNullOrEmpty(AllPuzzleData[i].CategoryPartialIndex))
                {
                    category_name = AllPuzzleData[i].Category;
                }
                else
                {
                    // Example: Category "Animals" with CategoryPartialIndex "2" is named
                    // "Animals_2".
                    category_name = AllPuzzleData[i].Category + "_" + AllPuzzleData[i].CategoryPartialIndex;
                }

                PuzzleCategoryModel newData = new PuzzleCategoryModel();
                newData.category_name = category_name;
                ConvertedCategory.Add(newData);


                PuzzleCategoryModel backupData = new PuzzleCategoryModel();
                backupData.category_name = category_name;
                BackupCategoryData.Add(backupData);
            }

            // The puzzle goes to the category at categoryIndex, the one most recently started.
            AddAnswersToCategory(AllPuzzleData[i].Questions, AllPuzzleData[i].Answers);

            previousCategoryName = AllPuzzleData[i].Category;
        }
    }

    void AddAnswersToCategory(string question, string answers)
    {
        // A row with an empty question adds no puzzle, but its category has already been created.
        if (string.IsNullOrEmpty(question))
        {
            return;
        }

        PuzzleModel workPuzzle = new PuzzleModel();
        workPuzzle.puzzle_questions = question;
        string[] ansList = answers.Split(',');
        for (int i = 0; i < ansList.Length; i++)
        {
            PuzzleWordModel newWord = new PuzzleWordModel(ansList[i]);
            workPuzzle.puzzle_words.Add(newWord);
        }
        // The work copy goes into ConvertedCategory; the two are identical when first loaded.
        ConvertedCategory[categoryIndex].category_puzzles.Add(workPuzzle);

        PuzzleModel backupPuzzle = new PuzzleModel();
        backupPuzzle.puzzle_questions = question;
        // The answers are parsed again to build new word objects rather than sharing those of the
        // working puzzle.
        ansList = answers.Split(',');
        for (int i = 0; i < ansList.Length; i++)
        {
            PuzzleWordModel newWord = new PuzzleWordModel(ansList[i]);
            backupPuzzle.puzzle_words.Add(newWord);
        }
        BackupCategoryData[categoryIndex].category_puzzles.Add(backupPuzzle);

    }

    void UpdateList()
    {
        // Rows are reused in place, and new ones are created past the end of ChildList. Surplus
        // rows are hidden only when there are fewer categories than rows.
        if (ConvertedCategory.Count >= ChildList.Count)
        {
            for (int i = 0; i < ConvertedCategory.Count; i++)
            {
                if (ChildList.Count <= i)
                {
                    GenerateNewItem(i, ConvertedCategory[i].category_name);
                }
                else
                {
                    ChildList[i].SetChild(i, ConvertedCategory[i].category_name, onChildPress);
                }
            }
        }
        else
        {
            for (int i = 0; i < ChildList.Count; i++)
            {
                if (i < ConvertedCategory.Count)
                {
                    ChildList[i].gameObject.SetActive(true);
                    ChildList[i].SetChild(i, ConvertedCategory[i].category_name, onChildPress);
                }
                else
                {
                    ChildList[i].gameObject.SetActive(false);
                }
            }
        }

        // Each category row takes 80 units of height: 10 categories give 800.
        ListParent.GetComponent<RectTransform>().sizeDelta = new Vector2(200, ConvertedCategory.Count * 80);
    }


    void GenerateNewItem(int index, string label)
    {
        var childObj = Instantiate(ChildPrefab);
        var pl = childObj.GetComponent<Child_PuzzleList>();

        pl.SetChild(index, label, onChildPress);
        childObj.transform.SetParent(ListParent);
        childObj.transform.localScale = Vector3.one;
        childObj.transform.localPosition = Vector3.zero;

        ChildList.Add(pl);
    }


    /// <summary>
    /// The backup is raised first because the puzzle editor reads it while handling the puzzle list
    /// event. The index sent with the form data is the category's position.
    /// </summary>
    void onChildPress(int index)
    {
        CE_Event.OnSetBackupCategoryData(BackupCategoryData[index]);
        CE_Event.OnSetFormData(index, ConvertedCategory[index], ConvertedCategory[index].category_name);
        CE_Event.OnSetPuzzleList(ConvertedCategory[index].category_puzzles);
    }

}
