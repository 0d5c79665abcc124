/*
 * Pools letter cells. Start creates InitPool hidden cells. GetAvailableItem resets and returns the
 * first inactive cell, or instantiates a new one. The onPoolAllPuzzleLetterE event resets and
 * hides every pooled cell. Only DeleteAllPoolItem removes cells, by destroying all of them.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameplayPuzzlePool : MonoBehaviour 
{

    public GameObject PuzzleItem;
    public Transform PuzzleParent;
    public int InitPool;
    /// <summary>
    /// Running spawn count used for naming; DeleteAllPoolItem does not reset it, so names keep
    /// counting up.
    /// </summary>
    public int poolCount;
    public List<GameplayPuzzleLetter> PoolList;


    void OnEnable()
    {
        GameEvents.onPoolAllPuzzleLetterE += ClearPuzzles;
    }

    void OnDisable()
    {
        GameEvents.onPoolAllPuzzleLetterE -= ClearPuzzles;
    }


    void ClearPuzzles()
    {
        for (int i = 0; i < PoolList.Count; i++)
        {
            PoolList[i].Initialize();
            PoolList[i].gameObject.SetActive(false);
        }
    }

    void Start() 
    {
        InitStartingPool();
    }

    public void DeleteAllPoolItem()
    {
        for (int i = 0; i < PoolList.Count; i++)
        {
            // Null entries are skipped, and the list is replaced afterwards.
            if (PoolList[i] != null) DestroyImmediate(PoolList[i].gameObject);
        }
        PoolList = new List<GameplayPuzzleLetter>();
    }

    public void InitStartingPool()
    {
        for (int i = 0; i < InitPool; i++)
        {
            SpawnNewItem().gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Get available item
    /// </summary>
    /// <returns></returns>
    public GameplayPuzzleLetter GetAvailableItem()
    {
        for (int i = 0; i < PoolList.Count; i++)
        {
            // A cell counts as free when it is inactive in the hierarchy.
            if (PoolList[i].gameObject != null && !PoolList[i].gameObject.activeInHierarchy)
            {
                PoolList[i].Initialize();
                PoolList[i].gameObject.SetActive(true);
                return PoolList[i];
            }
        }
        return SpawnNewItem();
    }

    GameplayPuzzleLetter SpawnNewItem()
    {
        poolCount++;
        GameObject letterObject = Instantiate(PuzzleItem, transform.position, Quaternion.identity);
        letterObject.transform.SetParent(PuzzleParent);
        letterObject.transform.localScale = Vector3.one;
        // D2 pads to at least two digits: the 7th spawn is LetterPool_07 and the 100th is
        // LetterPool_100.
        letterObject.name = "LetterPool_" + poolCount.ToString("D2");
        GameplayPuzzleLetter letter = letterObject.GetComponent<GameplayPuzzleLetter>();
        letter.Initialize();
        PoolList.Add(letter);
        return letter;
    }
}
