/*
 * Holds the category being edited and writes it to disk. It tracks the working and backup category
 * from the picker events. On the save button it validates the form, attaches the puzzle editor's
 * current list, and serializes the category as JSON. The result goes to a .txt file under
 * Application.dataPath, named after the category id field, and then the saved-data list is asked
 * to reload.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using System.IO;

public class EditorUI_Category : MonoBehaviour
{
    public static EditorUI_Category Instance;


    public Button btnSaveJSON;
    public EditorUI_FormController _form;

    public EditorUI_Category_SavedData savedList;
    public EditorUI_CategoryPuzzles PUZZLE_CONTAINER;

    public PuzzleCategoryModel CURRENT_DATA;
    public PuzzleCategoryModel BACKUP_DATA;

    private void Awake()
    {
        // The puzzle editor reads BACKUP_DATA through this static reference when a category is
        // chosen.
        Instance = this;
    }

    private void OnEnable()
    {
        CE_Event.OnSetBackupCategoryDataE += SetBackupData;
        CE_Event.OnSetFormDataE += SetFormData;
    }

    private void OnDisable()
    {
        CE_Event.OnSetBackupCategoryDataE -= SetBackupData;
        CE_Event.OnSetFormDataE -= SetFormData;
    }

    private void SetBackupData(PuzzleCategoryModel data)
    {
        BACKUP_DATA = data;
    }
    /// <summary>
    /// Only the category object is kept; the index and filename arguments are not used here.
    /// </summary>
    private void SetFormData(int index, PuzzleCategoryModel data, string filename)
    {
        CURRENT_DATA = data;
    }


    // Start is called before the first frame update
    void Start()
    {
        btnSaveJSON.onClick.AddListener(SaveJSON);
    }

    void SaveJSON()
    {
        _form.ValidateData();
        if (_form.isValidData)
        {
            _form.GetAndLoadData(CURRENT_DATA);
            // PuzzleList is the list the puzzle editor has been reordering and editing, so the
            // file reflects those changes.
            CURRENT_DATA.category_puzzles = PUZZLE_CONTAINER.PuzzleList;

            OnSaveJSON(CURRENT_DATA, _form.category_id.text);
        }
    }



    void OnSaveJSON(PuzzleCategoryModel data, string json_name)
    {
        string output = JsonConvert.SerializeObject(data);

        string path = Application.dataPath + "/_TTSTrivia Generator/Data/SavedData/";

        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        // A file with the same id is overwritten, since File.WriteAllText replaces its contents.
        string fileName = path + json_name + ".txt";
        File.WriteAllText(fileName, output);


        savedList.UpdateSavedData();
    }

}
