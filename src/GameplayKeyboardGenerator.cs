/*
 * Keeps a pool of keyboard key objects under a grid and rebuilds the keys for whichever word gains
 * focus. A rebuild hides every pooled key, then reactivates or spawns one key per entry of the
 * word's keyboard letter progress, and each key sets its own state from that entry. Hint 2 and a
 * word check both rebuild from the stored current word. A key counts as free when it is inactive,
 * so hiding all keys is what returns them to the pool.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameplayKeyboardGenerator : MonoBehaviour 
{
    
    #region Pool
    public GameObject KeyboardItem;
    public UIGrid KeyboardGrid;
    
    /// <summary>
    /// Number of keys spawned and hidden at Start, so early rebuilds can reuse them instead of
    /// instantiating.
    /// </summary>
    public int InitPool;
    private int poolCount;
    public List<GameplayKeyboardItem> PoolList;
    #endregion
    
    public GameplayPuzzleWord _CurrentWord;
    
    void OnEnable()
    {
        GameEvents.onPoolAllPuzzleLetterE += ClearPool;
        GameplayEvents.OnFocusGameWordE += GenerateKeyboardFocusWord;
        GameplayEvents.OnHint_2E  += OnHint2;
        GameplayEvents.CheckCurrentFocusWordE += RefreshKeyboards;
    }
    void OnDisable()
    {
        GameEvents.onPoolAllPuzzleLetterE -= ClearPool;
        GameplayEvents.OnFocusGameWordE -= GenerateKeyboardFocusWord;
        GameplayEvents.OnHint_2E  -= OnHint2;
        GameplayEvents.CheckCurrentFocusWordE -= RefreshKeyboards;
    }
    
    /// <summary>
    /// Does nothing until a word has been focused. Otherwise it applies the word's hint 2 and then
    /// rebuilds the keys from the word's updated progress.
    /// </summary>
    void OnHint2()
    {
        if(_CurrentWord!=null)
        {
            _CurrentWord.OnHint2();
            RefreshKeyboards();
            UI_Event.PlaySfx(SFXState.hint_02);
        }
    }
    
    void Start () 
    {
        InitStartingPool();
    }

    void RefreshKeyboards()
    {
        GenerateKeyboardFocusWord(_CurrentWord);
    }
    
    private void ClearPool()
    {
        for(int i = 0 ; i < PoolList.Count;i++)
        {
            PoolList[i].gameObject.SetActive(false);
        }
    }
    public void DeleteAllPoolItem()
    {
        for(int i = 0 ; i < PoolList.Count;i++)
        {
            if(PoolList[i]!=null)
            {
                DestroyImmediate(PoolList[i].gameObject);
            }
        }
        // A fresh list follows the destroy loop, so later pool scans never meet destroyed entries.
        PoolList = new List<GameplayKeyboardItem>();
    }
    public void InitStartingPool()
    {
        poolCount = 0;
        //*250 High End Device
        for(int i = 0 ; i < InitPool;i++)
        {
            SpawnNewItem().gameObject.SetActive(false);
        }
    }
    public GameplayKeyboardItem GetAvailableItem()
    {
        for(int i = 0 ; i < PoolList.Count;i++)
        {
            if(PoolList[i].gameObject!=null)
            {
                // An inactive key is free. Activating it here claims it, so the caller always
                // receives an active key.
                if(!PoolList[i].gameObject.activeInHierarchy)
                {
                    PoolList[i].gameObject.SetActive(true);
                    return PoolList[i];
                }
            }
        }
        // When every pooled key is active, the pool grows by one.
        return SpawnNewItem();
    }
    GameplayKeyboardItem SpawnNewItem()
    {
        poolCount++;
        GameObject go =  Instantiate(KeyboardItem, transform.position, Quaternion.identity);
        go.transform.SetParent(KeyboardGrid.transform);
        go.transform.localScale = Vector3.one;
        // poolCount only numbers the spawned object names, padded to two digits: the 7th spawn is
        // named after the prefab plus " KIT_07".
        go.name = KeyboardItem.name + " KIT_"+poolCount.ToString("D2");
        GameplayKeyboardItem gpi =  go.GetComponent<GameplayKeyboardItem>();
        PoolList.Add(gpi);
        return gpi;
    }
    
    void GenerateKeyboardFocusWord(GameplayPuzzleWord FocusWord)
    {
        _CurrentWord = FocusWord;
        ClearPool();
        
        
        // More than six keys switch the grid to vertical with maxPerLine 2. Six or fewer use a
        // horizontal arrangement with maxPerLine 0.
        if(_CurrentWord.Progress.KeyboardLetterProgress.Count>6)
        {
            
            KeyboardGrid.maxPerLine = 2;
            KeyboardGrid.arrangement = UIGrid.Arrangement.Vertical;
        }
        else
        {
            KeyboardGrid.maxPerLine = 0;
            KeyboardGrid.arrangement = UIGrid.Arrangement.Horizontal;
        }
        
        for(int i = 0 ;i < _CurrentWord.Progress.KeyboardLetterProgress.Count;i++)
        {
            GameplayKeyboardItem key = GetAvailableItem();
            // Each key starts at the origin; the grid is enabled after the loop to arrange them.
            key.transform.localPosition = Vector3.zero;
            key.InitKey(FocusWord.Progress.KeyboardLetterProgress[i]);
        }
        KeyboardGrid.enabled = true;
        KeyboardGrid.transform.localPosition = Vector3.zero;
    }
    
    
    
}
