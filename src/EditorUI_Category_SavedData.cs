/*
 * Lists the category files saved in the folder EditorUI_Category writes to, and loads one into the
 * editors when its row is pressed. Each file is parsed twice, into a working category and a
 * separate backup, and the same happens for JSON pasted into the raw data field. UpdateSavedData
 * re-reads the folder and redraws the rows; the category editor calls it after each save.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using System.IO;

public class EditorUI_Category_SavedData : MonoBehaviour
{
    public Button btnCreateFromRawData;
    public InputField inputRawData;



    [Header("List Objects")]
    public GameObject ChildPrefab;
    public Transform ListParent;
    public List<Child_PuzzleList> ChildList;


    [Header("Our Files")]
    [TextArea(3, 10)]
    public string dirPath;
    [TextArea(3, 10)]
    public string FileDir;
    public List<string> FileNames;
    public List<TextAsset> JsonFiles;
    public List<PuzzleCategoryModel> CategoryData;
    List<PuzzleCategoryModel> BackupCategoryData;

    // Start is called before the first frame update
    void Start()
    {
        // Must match the folder EditorUI_Category saves into, or saved files will not appear here.
        dirPath = Application.dataPath + "/_TTSTrivia Generator/Data/SavedData/";
        UpdateSavedData();

        btnCreateFromRawData.onClick.AddListener(GenerateFromRaw);
    }

    void GenerateFromRaw()
    {
        // Malformed JSON throws inside the try and is only logged, so no event is raised and the
        // current selection stays.
        try
        {
            var rawText = inputRawData.text;
            PuzzleCategoryModel workData = JsonConvert.DeserializeObject<PuzzleCategoryModel>(rawText);
            PuzzleCategoryModel backupData = JsonConvert.DeserializeObject<PuzzleCategoryModel>(rawText);

            // Empty or "null" text holds no category; it is treated as malformed before the backup is replaced.
            if (workData == null)
            {
                throw new JsonSerializationException("No category in the raw data");
            }

            CE_Event.OnSetBackupCategoryData(backupData);
            // -1 is passed as the index since this category comes from no list row.
            CE_Event.OnSetFormData(-1, workData, workData.category_name);
            CE_Event.OnSetPuzzleList(workData.category_puzzles);
        }
        catch (System.Exception ex)
        {
            Debug.Log("Ex : " + ex);
        }
    }

    public void UpdateSavedData()
    {
        RefreshData();
        UpdateList();
    }

    /// <summary>
    /// Reads each .txt category file under dirPath, in name order, into the four index-aligned lists.
    /// </summary>
    void RefreshData()
    {
        FileNames = new List<string>();
        JsonFiles = new List<TextAsset>();
        CategoryData = new List<PuzzleCategoryModel>();
        BackupCategoryData = new List<PuzzleCategoryModel>();
        // A missing folder leaves all four lists empty, so UpdateList hides every row.
        if (!Directory.Exists(dirPath))
        {
            return;
        }

        string[] files = Directory.GetFiles(dirPath, "*.txt");
        System.Array.Sort(files);
        for (int i = 0; i < files.Length; i++)
        {
            TextAsset json = new TextAsset(File.ReadAllText(files[i]));
            json.name = Path.GetFileNameWithoutExtension(files[i]);
            // Two deserializations give the working and backup categories separate objects; all
            // four lists stay index-aligned with the sorted file names.
            CategoryData.Add(JsonConvert.DeserializeObject<PuzzleCategoryModel>(json.text));
            BackupCategoryData.Add(JsonConvert.DeserializeObject<PuzzleCategoryModel>(json.text));
            FileNames.Add(json.name);
            JsonFiles.Add(json);
        }
    }

    void UpdateList()
    {
        for (int i = 0; i < FileNames.Count; i++)
        {
            if (ChildList.Count <= i)
            {
                GenerateNewItem(i, FileNames[i]);
            }
            else
            {
                ChildList[i].gameObject.SetActive(true);
                ChildList[i].SetChild(i, FileNames[i], onChildPress);
            }
        }

        // Rows past the current file count are hidden rather than destroyed, and reused on the
        // next refresh.
        for (int i = FileNames.Count; i < ChildList.Count; i++)
        {
            ChildList[i].gameObject.SetActive(false);
        }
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

    void onChildPress(int index)
    {
        Debug.Log("EditorUI_Category_SavedData OnChildPressed " + index);
        // An exception, from a bad index or from a handler, is logged; events raised before it
        // still take effect.
        try
        {
            PuzzleCategoryModel workData = CategoryData[index];
            CE_Event.OnSetBackupCategoryData(BackupCategoryData[index]);
            // The file name is sent as the filename argument here, while GenerateFromRaw sends
            // category_name.
            CE_Event.OnSetFormData(-1, workData, JsonFiles[index].name);
            CE_Event.OnSetPuzzleList(workData.category_puzzles);
        }
        catch (System.Exception ex)
        {
            Debug.Log("Ex : " + ex);
        }
    }
}
