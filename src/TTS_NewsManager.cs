/*
 * Fills up to four news cards once at startup. FetchNews downloads a JSON news manifest and caches
 * it in MemoryCard; on failure it uses the cached copy, then the bundled TextAsset, and
 * deserializes the result into NewsItemData entries. SetUpNews then fills the cards in order: a
 * daily-puzzle offer if the player isn't subscribed, one random event puzzle if any exist, then
 * manifest entries. Card callbacks open purchase dialogs, open a URL or write a log line.
 */
using UnityEngine;
using System.Collections.Generic;
using MovementEffects;
using System.Collections;
using System;
using Newtonsoft.Json;

public class TTS_NewsManager : MonoBehaviour {

	public TextAsset defaultNewsManifest;
	List<NewsItemData> NewsManifestData;

	string newsManifestURL = "https://assets.example/tts-trivia/manifest/Manifest_News.txt";

	public Sprite sprite_starter_pack;
	public Sprite sprite_daily;

	public TTS_NewsItem[] NewsPages;

	void Start() {
		// SetUpNews runs only after the manifest request finishes or fails.
		Timing.RunCoroutine(FetchNews());
	}

	IEnumerator<float> FetchNews()
	{
		string result = string.Empty;

		WWW getNewsManifest = new WWW(newsManifestURL);
		yield return Timing.WaitUntilDone(getNewsManifest);
		// A successful download overwrites the cached copy, so the fallback is the latest manifest
		// downloaded here.
		if (string.IsNullOrEmpty (getNewsManifest.error)) {
			result = getNewsManifest.text;
			MemoryCard.SetString ("NewsManifestData", result);
		} else if (MemoryCard.HasKey ("NewsManifestData")) {
			result = MemoryCard.GetString ("NewsManifestData");
		} else {
			result = defaultNewsManifest.ToString ();
		}

		// Manifest entries map onto NewsItemData fields by name. A manifest that deserializes to
		// null leaves NewsManifestData null, which the fill loop checks.
		NewsManifestData = JsonConvert.DeserializeObject<List<NewsItemData>> (result);

		SetUpNews ();
	}

	void SetUpNews () {
		// NewsPageIndex is the next card to fill and NewsItemIndex the next manifest entry.
		// NewsPages must hold at least as many cards as get filled, up to four.
		int NewsPageIndex = 0;
		int NewsItemIndex = 0;

		if (!GameController.Instance.player_progress.IS_SUBSCRIBE_DAILY) {
			NewsPages [NewsPageIndex].SetNews_Local (sprite_daily, "Download Puzzle Harian Untuk Bulan Ini", 
				() => OnBuyDailyIAP(string.Empty));
			NewsPageIndex++;
		}

		if (PuzzleDatabase.Instance.EventPuzzles.Count > 0) {
			// The integer Range excludes its maximum, so index is a valid list position.
			int index = UnityEngine.Random.Range(0, PuzzleDatabase.Instance.EventPuzzles.Count);
			string imgURL = PuzzleDatabase.Instance.EventPuzzles [index].sponsor_banner.url_bg;
			string catName = PuzzleDatabase.Instance.EventPuzzles [index].category_name;
			string puzzleId = PuzzleDatabase.Instance.EventPuzzles [index].category_id;
			NewsPages [NewsPageIndex].SetNews_URL (imgURL, catName,
				() => RedirectToEvent(puzzleId));
			NewsPageIndex++;
		}

		// Fills the remaining slots up to 4 from the manifest in order; a shorter or empty manifest
		// leaves the last slots as they are.
		while (NewsPageIndex < 4 && NewsManifestData != null && NewsItemIndex < NewsManifestData.Count) {
			NewsItemData newsData = NewsManifestData [NewsItemIndex];
			// newsData is declared inside the loop body, so each card's lambda keeps its own
			// entry. Example: not subscribed, one event puzzle and five manifest entries. Cards 0
			// and 1 are the offer and the event, entries 0 and 1 fill cards 2 and 3, and the rest
			// are skipped.
			NewsPages [NewsPageIndex].SetNews_URL (newsData.imageURL, newsData.newsTitle, () => RedirectToUrl(newsData.redirectURL));
			NewsPageIndex++;
			NewsItemIndex++;
		}
	}

	void OnBuyStarterPack(string msg) {
		Debug.Log ("OnBuyStarterPack [" + msg + "]");
		UI_Pop_PopDialog_Controller.Instance.ShowPopUpDialog 
			(POP_TYPE.DIALOG_SHOP, OnConfirmBuyStarter, null, true);
	}

	void OnBuyDailyIAP(string msg) {
		Debug.Log ("OnBuyDailyIAP [" + msg + "]");
		UI_Pop_PopDialog_Controller.Instance.ShowPopUpDialog 
			(POP_TYPE.DAILY_UNLOCK_IAP, OnPurchaseDailyPuzzle, null, true);
	}

	void RedirectToEvent(string puzzleId) {
		Debug.Log ("RedirectToEvent [" + puzzleId + "]");
	}

	void RedirectToUrl(string url) {
		Debug.Log ("RedirectToUrl [" + url + "]");
		// An entry without a redirect URL only logs the click.
		if (!string.IsNullOrEmpty (url)) {
			Application.OpenURL (url);
		}
	}

	void OnConfirmBuyStarter(){
		UI_Event.PlaySfx (SFXState.sfx_purchase);
		UI_Event.BuyIAPWithCallback(ItemIDEnum.key_70, OnIAPComplete, OnIAPFailed);
	}
	void OnIAPComplete(int _itemID){
		TTS_PlatformEvents.OnIncrementBuyItem (_itemID);
		int repeatBuyCount = TTS_PlatformEvents.GetBuyItemCount (_itemID);
		// The logged values are read before AddKeys, so currentKey is the count before this
		// purchase's keys. repeatBuyCount is read after the increment call.
		var dicEvent = new Dictionary<string, object>();
		dicEvent.Add("itemID", ((ItemIDEnum)_itemID).ToString());
		dicEvent.Add("earnedKeys", GameParam.GetKeyAmount(_itemID));
		dicEvent.Add("repeatBuyCount", repeatBuyCount);
		dicEvent.Add("currentHint", GameController.Instance.player_progress.current_hints);
		dicEvent.Add("currentKey", GameController.Instance.player_progress.current_keys);
		dicEvent.Add("answeredCategory", GameController.Instance.player_progress.unlocked_category_id.Count);
		UI_Event.PushAnalytic(GAME_ANALYTIC.T10_IAP, dicEvent);
		GameController.Instance.AddKeys(GameParam.GetKeyAmount(_itemID));
	}
	void OnIAPFailed(){
		Debug.LogWarning ("Failed purchase IAP");
	}

	void OnPurchaseDailyPuzzle(){
		UI_Event.BuyIAP (ItemIDEnum.daily_puzzle, OnDailyPuzzleIAPCompleted, null);
	}
	void OnDailyPuzzleIAPCompleted() {
		Debug.Log ("Purchase Complete");
		// Sets the subscription flag that SetUpNews checks, and saves it.
		GameController.Instance.player_progress.IS_SUBSCRIBE_DAILY = true;
		GameController.Instance.SavePlayerProgress ();
	}
}
