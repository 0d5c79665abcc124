/*
 * A grid cell for the puzzle editor: shows one uppercased letter, red for an open word and black
 * otherwise, and reports its GridCoordinate to a parent callback when clicked, with a grey
 * background marking an inactive cell.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class EditorPuzzleLetter : MonoBehaviour {

	public Image bg_sprite;
	public Text txt_letter;
	public Button btn_puzzle;

	public string Letter {
		get {
			return txt_letter.text;
		}
	}

	public Vector2 GridCoordinate;
	public PuzzleOrientation wordOrientation;
	Action<Vector2> parentCallback;


	// Use this for initialization
	void Start () {

		// Added once; SetWord only swaps parentCallback, so this listener reaches whichever parent
		// last set the word, and a null callback makes clicks do nothing.
		btn_puzzle.onClick.AddListener (
			() => {
				if (parentCallback != null) 
					parentCallback(GridCoordinate);
			}

		);
	}

	public void SetWord(string word, bool isOpenWord = false, Action<Vector2> callback = null) {
		parentCallback = callback;
		txt_letter.text = word.ToUpper ();

		if (isOpenWord)
			txt_letter.color = Color.red;
		else
			txt_letter.color = Color.black;
	}

	public void SetCoordinate(int x, int y) {
		GridCoordinate = new Vector2 (x, y);
	}

	/// <summary>
	/// Deactivating also resets wordOrientation to NONE; activating leaves it unchanged.
	/// </summary>
	public void SetActive(bool val) {
		if (val)
			bg_sprite.color = Color.white;
		else {
			wordOrientation = PuzzleOrientation.NONE;
			bg_sprite.color = Color.grey;
		}
	}
}
