/*
 * Draws the puzzle rows of the chosen category from a pool of Child_PuzzleList rows. It creates
 * rows when the list grows, hides surplus ones when it shrinks, and highlights the selected row.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class EditorUI_CategoryPuzzlesList : MonoBehaviour
{
    [Header("Current Category List")]
    public GameObject ChildPrefab;
    public RectTransform ListParent;
    public List<Child_PuzzleList> ChildList;

    public void UpdateList(List<PuzzleModel> PuzzleList, Action<int> onChildPress)
    {
        // When there are more puzzles than rows, every existing row is reused and the rest are
        // created, so none is hidden.
        if (PuzzleList.Count > ChildList.Count)
        {
            for (int i = 0; i < PuzzleList.Count; i++)
            {
                if (ChildList.Count <= i)
                {
                    GenerateNewItem(i, PuzzleList[i].puzzle_questions, onChildPress);
                }
                else
                {
                    ChildList[i].gameObject.SetActive(true);
                    ChildList[i].SetChild(i, PuzzleList[i].puzzle_questions, onChildPress);
                }
            }
        }
        else
        {
            for (int j = 0; j < ChildList.Count; j++)
            {
                if (j < PuzzleList.Count)
                {
                    ChildList[j].gameObject.SetActive(true);
                    ChildList[j].SetChild(j, PuzzleList[j].puzzle_questions, onChildPress);
                }
                else
                {
                    ChildList[j].gameObject.SetActive(false);
                }

            }
        }

        // Each row takes 65 units of height: 4 puzzles give 260.
        ListParent.sizeDelta = new Vector2(0, PuzzleList.Count * 65);
    }

    void GenerateNewItem(int index, string question, Action<int> onChildPress)
    {
        var childObj = Instantiate(ChildPrefab);
        var pl = childObj.GetComponent<Child_PuzzleList>();

        pl.SetChild(index, question, onChildPress);
        // SetParent keeps the world position by default, so local scale and position are reset
        // after it.
        childObj.transform.SetParent(ListParent);
        childObj.transform.localScale = Vector3.one;
        childObj.transform.localPosition = Vector3.zero;

        ChildList.Add(pl);
    }

    public void SetHighlightAtIndex(int index)
    {
        // ChildList may be longer than the puzzle list; callers pass an index below the puzzle
        // count, which always has a row.
        for (int i = 0; i < ChildList.Count; i++)
        {
            ChildList[i].HighlightItem(false);
        }

        ChildList[index].HighlightItem(true);
    }

}
