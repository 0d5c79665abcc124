/*
 * Runs the news banner strip. Start enables the grid to lay out its items and starts a coroutine.
 * Every delayTime seconds the coroutine pans the scroll view by dragTo and then releases the
 * press. Pressing an item reports a news analytic and then either opens an external store page or
 * goes to level select. StartAutoScroll and StopAutoScroll toggle isAutoScrolling and start or
 * stop the single coroutine instance created in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_NewsController : MonoBehaviour
{
	public GameObject childItemNewsPrefab;

	public Transform parent;

	public UIGrid gridParent;

	public List<UI_Item_ScrollNews> itemNews;

	public UIScrollView newsScrollView;

	public float delayTime = 5f;

	public Vector2 dragTo;

	private bool isAutoScrolling;

	private IEnumerator scrollingCoroutine;

	private void Start()
	{
		GenerateItemList();
		scrollingCoroutine = AutoDrag();
		StartAutoScroll();
	}

	public void GenerateItemList()
	{
		gridParent.enabled = true;
	}

	private void GenerateNewItem(int index, string imageURL)
	{
		GameObject newItem = Object.Instantiate(childItemNewsPrefab);
		itemNews.Add(newItem.GetComponent<UI_Item_ScrollNews>());
		itemNews[index].SetItem(index, imageURL, OnItemPress);
		newItem.transform.SetParent(parent);
		newItem.transform.localPosition = Vector2.zero;
		newItem.transform.localScale = Vector2.one;
	}

	private void OnItemPress(int index)
	{
		Debug.Log("SCROLL NEWS INDEX " + index + " CLICKED");
		Dictionary<string, object> dicEvent = new Dictionary<string, object>();
		dicEvent.Add("sourceNewsbanner", SourceNewsBannerEnum.UTAMA_PAGE);
		dicEvent.Add("newsbannerID", "news " + index);
		UI_Event.PushAnalytic(GAME_ANALYTIC.T06_MAIN_NEWS, dicEvent);
		// Only the item whose index equals the event puzzle count opens the store page. For
		// example, with 2 event puzzles, item 2 opens it and items 0 and 1 go to level select.
		if (index == PuzzleDatabase.Instance.EventPuzzles.Count)
		{
			GoToFentazaGames();
		}
		else
		{
			UI_Controller.Instance.GoToView(MAIN_SCREEN_NAMES.LEVEL_SELECT);
		}
	}

	private void GoToFentazaGames()
	{
		Debug.Log("Go To Fentaza Games");
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Fentaza&hl=en");
	}

	public void StartAutoScroll()
	{
		isAutoScrolling = true;
		StartCoroutine(scrollingCoroutine);
		Debug.Log("Start Auto Scroll");
	}

	public void StopAutoScroll()
	{
		isAutoScrolling = false;
		StopCoroutine(scrollingCoroutine);
		Debug.Log("Stop Auto Scroll");
	}

	private IEnumerator AutoDrag()
	{
		while (isAutoScrolling)
		{
			yield return new WaitForSeconds(delayTime);
			// Checked again after the wait, so a StopAutoScroll during the delay prevents one more
			// pan.
			if (!isAutoScrolling)
			{
				yield break;
			}
			newsScrollView.OnPan(dragTo);
			yield return new WaitForSeconds(0.15f);
			// If the user is dragging 0.15 seconds after the simulated pan, the coroutine ends
			// without releasing the press.
			if (newsScrollView.isDragging)
			{
				yield break;
			}
			newsScrollView.Press(false);
		}
		yield return new WaitForSeconds(0.5f);
	}
}
