/*
 * Sets every listed sprite to a square of size plus offset, e.g. 40 + 5 = 45 on each side.
 */
using UnityEngine;

public class Game_PuzzleLetterResizer : MonoBehaviour 
{
	public UISprite[] _mainSprite;

	public int offset = 5;

	public  void SetItemSize(int size)
	{
		for(int i = 0; i< _mainSprite.Length; i++)
		{
			_mainSprite[i].width = size + offset;
			_mainSprite[i].height = size + offset;
		}

	}
}
