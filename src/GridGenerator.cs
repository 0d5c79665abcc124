/*
 * Awake creates every cell once, hidden and empty, and later rebuilds only change their contents.
 * GeneratePuzzleWord first clears the whole grid and then writes each placed word in Answers in
 * list order. Where two words cross, the later word sets the shared cell's letter, open flag and
 * orientation.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The editor's board: GRID_MAX_WIDTH by GRID_MAX_HEIGHT letter cells; GeneratePuzzleWord writes the
/// words of Answers into them.
/// </summary>
public class GridGenerator : MonoBehaviour
{
	public EditorPuzzleLetter letterPrefab;
	public Transform gridParent;
	public int GRID_MAX_WIDTH = GameParam.Grid_Max_Horizontal_Size;
	public int GRID_MAX_HEIGHT = GameParam.Grid_Max_Horizontal_Size;
	public List<PuzzleWordModel> Answers;

	EditorPuzzleLetter[,] grids;

	void Awake()
	{
		// Cells are indexed [x, y]. Each word's cells must lie inside the grid; a coordinate
		// outside it throws IndexOutOfRangeException.
		grids = new EditorPuzzleLetter[GRID_MAX_WIDTH, GRID_MAX_HEIGHT];
		for (int y = 0; y < GRID_MAX_HEIGHT; y++)
		{
			for (int x = 0; x < GRID_MAX_WIDTH; x++)
			{
				EditorPuzzleLetter cell = Instantiate(letterPrefab, gridParent);
				cell.gameObject.SetActive(true);
				cell.name = "Cell_" + x + "_" + y;
				cell.SetCoordinate(x, y);
				cell.SetWord(string.Empty);
				cell.SetActive(false);
				grids[x, y] = cell;
			}
		}
	}

	public void GeneratePuzzleWord()
	{
		for (int y = 0; y < GRID_MAX_HEIGHT; y++)
		{
			for (int x = 0; x < GRID_MAX_WIDTH; x++)
			{
				// Clearing first makes cells of a word that was removed or moved disappear instead
				// of keeping their old letter.
				grids[x, y].SetWord(string.Empty);
				grids[x, y].SetActive(false);
			}
		}

		for (int i = 0; i < Answers.Count; i++)
		{
			PuzzleWordModel word = Answers[i];
			// A word with no orientation is not placed yet and has no cells.
			if (word.orientation == PuzzleOrientation.NONE)
			{
				continue;
			}
			for (int j = 0; j < word.word.Length; j++)
			{
				// For the word "KUDA" at (2, 3) with VERTICAL orientation, the letters go to
				// (2,3), (2,4), (2,5) and (2,6). The position is truncated to int.
				int x = (int)word.position.x + (word.orientation == PuzzleOrientation.HORIZONTAL ? j : 0);
				int y = (int)word.position.y + (word.orientation == PuzzleOrientation.VERTICAL ? j : 0);
				EditorPuzzleLetter cell = GetGridAtCoor(x, y);
				cell.SetWord(word.word[j].ToString(), word.isOpenWord);
				cell.SetActive(true);
				cell.wordOrientation = word.orientation;
			}
		}
	}

	public EditorPuzzleLetter GetGridAtCoor(int x, int y)
	{
		return grids[x, y];
	}
}
