/*
 * Keeps a reusable set of instances of one prefab under PoolParent. Start pre-spawns InitPool
 * inactive copies. GetAvailableItem hands out the first inactive entry, reactivating it, and
 * instantiates another only when none is free. Entries are never removed from PoolList, so a
 * caller returns an item just by deactivating it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameObjectPool : MonoBehaviour
{
    public int InitPool;
    private int poolCount;
    public GameObject PoolPrefab;
    public Transform PoolParent;
    public List<GameObject> PoolList;
    public string poolPrefix = "Pool_";

    void Start ()
    {
        InitStartingPool ();
    }

    public void InitStartingPool ()
    {
        for (int i = 0; i < InitPool; i++)
        {
            GameObject item = this.SpawnNewItem ();
            item.gameObject.SetActive (false);
        }
    }

    public GameObject GetAvailableItem ()
    {
        for (int i = 0; i < this.PoolList.Count; i++)
        {
            if (this.PoolList [i].gameObject != null)
            {
                if (!this.PoolList [i].gameObject.activeInHierarchy)
                {
                    this.PoolList [i].gameObject.SetActive (true);
                    return this.PoolList [i];
                }
            }
        }
        return SpawnNewItem ();
    }

    GameObject SpawnNewItem ()
    {
        poolCount ++;
        GameObject newItem = Instantiate (PoolPrefab, transform.position, Quaternion.identity);
        newItem.transform.SetParent (PoolParent);
        newItem.transform.localScale = Vector3.one;
        // With a prefab named "Tile", the prefix "Pool_" and a count of 3, the name is
        // "TilePool_03". D2 pads only up to two digits, so a count of 123 stays "123".
        newItem.name = PoolPrefab.name + poolPrefix + poolCount.ToString ("D2");
        this.PoolList.Add (newItem);
        return newItem;
    }
}
