/*
 * Start marks the list uninitialised; ChildPrefab and ListParent are held for the list, and
 * OnChildPressed only logs the pressed index.
 */
using UnityEngine;
using UnityEngine.Events;

using DG.Tweening;
using UnityEngine.UI;

public class SubMenu_CSVList : MonoBehaviour {

	public bool isListInitied;

		public GameObject ChildPrefab;
		public Transform ListParent;

		// Use this for initialization
		void Start () {
			isListInitied = false;
		}

		private void OnChildPressed(int index) {
			Debug.Log("SubMenu_CSVList OnChildPressed " + index);
		}
}
