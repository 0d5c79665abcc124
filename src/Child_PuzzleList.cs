/*
 * A list row that shows a question text and, on click, passes its stored ChildIndex to the parent
 * callback; HighlightItem tints the button white or grey.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;

public class Child_PuzzleList : MonoBehaviour {

	public Text txtQuestions;
	public Button btnChild;

	public int ChildIndex;




	public void SetChild(int index, string msg, Action<int> parent_callback) {
		txtQuestions.text = msg;
		ChildIndex = index;


		// Clearing first stops a reused row from also calling older callbacks.
		btnChild.onClick.RemoveAllListeners ();
		btnChild.onClick.AddListener (() =>
			{
				if (parent_callback != null) 
					parent_callback(ChildIndex);
			}
		);
	}

	public void HighlightItem (bool value) {
		if (value)
			btnChild.image.color = Color.white;
		else
			btnChild.image.color = Color.grey;
	}
}
