/*
 * Shows or hides the tiniPrefab object on GameEvents requests while enabled; it is hidden on
 * enable and hidden again on disable.
 */
using UnityEngine;

public class TiniGameplayController : MonoBehaviour 
{
	public GameObject tiniPrefab;

	void OnEnable()
	{
		GameEvents.onShowTinionGameplayE += OnShowTinionGameplay;
		OnShowTinionGameplay(false);
	}

	void OnDisable()
	{
		if(tiniPrefab)
		{
			tiniPrefab.gameObject.SetActive(false);
		}
		GameEvents.onShowTinionGameplayE -= OnShowTinionGameplay;
	}

	private void OnShowTinionGameplay(bool show)
	{
		if(tiniPrefab)
		{
			tiniPrefab.SetActive(show);
		}
	}
}
