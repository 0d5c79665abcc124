/*
 * Wires the shop's item buttons and its free-hint video button. Each item gets its list index and
 * ShopConfirmation as its click handler. Picking an item stores the index, logs a click and opens
 * the shop dialog with that index's sprite and text. Confirming buys the item whose ItemIDEnum
 * value equals the stored index; on success it logs the purchase and adds that item's key amount.
 * The starter-pack event opens the same dialog fixed to index 4.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Fentaza.Ads;

public class UI_Shop_Manager : MonoBehaviour {

	public List<UI_Item_Shop> itemShopList;
	public UIButton btnVideo;

	/// <summary>
	/// Written by ShowStarterPack and ShopConfirmation; OnConfirmBuy uses whichever one set it
	/// last.
	/// </summary>
	int selectedItemIndex;

	void OnEnable(){
		UI_Event.OnShowStarterPackE += ShowStarterPack;
	}

	void OnDisable(){
		UI_Event.OnShowStarterPackE -= ShowStarterPack;
	}

	void Start () {
		InitializeIAP ();
		btnVideo.onClick.Add (new EventDelegate (OnBtnVideo));
	}

	void OnBtnVideo(){
		if (TTAds.RewardedVideo.IsRewardedVideoReady) {
			
			if (GameController.Instance.isCanAddHint ()) {
				// Both the success and the close handler remove the ads touch block; only success
				// adds hints.
				UI_Event.ShowVideoAds (SourceAdsEnum.ADS_50_HINT, CompletedWatchHintVideo, CloseWatchHintVideo);
			} else {
				UI_Pop_PopDialog_Controller.Instance.ShowOkDialog ("Jumlah hint kamu melebihi kapasitas", "Ok");
			}

		} else {
			
			UI_Pop_PopDialog_Controller.Instance.ShowOkDialog ("Maaf, video belum tersedia", "Ok");
		}
	}

	void CompletedWatchHintVideo(){
		TTS_PlatformEvents.RemoveAdsTouchBlock ();
		GameController.Instance.AddHints (GameParam.SHOP_FREE_HINT_VALUE);
	}

	void CloseWatchHintVideo(){
		TTS_PlatformEvents.RemoveAdsTouchBlock ();
	}

	void InitializeIAP(){
		for(int i = 0; i < itemShopList.Count; i++){
			itemShopList[i].SetItem (i, "Item Id "+i, ShopConfirmation);
		}
	}

	void ShowStarterPack(){
		selectedItemIndex = 4;
		string spriteValue = "shop_hint_05";
		UI_Pop_PopDialog_Controller.Instance.SetCustomShopView (spriteValue, GameParam.GetDialog_StarterPack);
		UI_Pop_PopDialog_Controller.Instance.ShowPopUpDialog (POP_TYPE.DIALOG_SHOP, OnConfirmBuy, null, true);
	}

	void ShopConfirmation(int index){
		UI_Event.PlaySfx (SFXState.button_negative_over);
		selectedItemIndex = index;

		Dictionary<string, object> _params = new Dictionary<string, object> ();
		_params.Add ("buttonName", BtnNameEnum.BTN_KEY_SHOP.ToString());
		UI_Event.PushAnalytic (GAME_ANALYTIC.T02_CLICK_LOG, _params);

		// Built from the 1-based index: item 0 gives shop_hint_01 and item 3 gives shop_hint_04.
		string spriteValue = "shop_hint_0"+(selectedItemIndex+1);
		UI_Pop_PopDialog_Controller.Instance.SetCustomShopView (spriteValue, GameParam.GetDialog_IAP(selectedItemIndex));
		UI_Pop_PopDialog_Controller.Instance.ShowPopUpDialog (POP_TYPE.DIALOG_SHOP, OnConfirmBuy, null, true);
	}

	void OnConfirmBuy(){
		UI_Event.PlaySfx (SFXState.sfx_purchase);
		UI_Event.BuyIAPWithCallback ((ItemIDEnum)selectedItemIndex, OnIAPComplete, OnIAPFailed);
	}

	/// <summary>
	/// The repeat-buy counter is raised before it is read, so repeatBuyCount includes this
	/// purchase. Keys are added after the log, so currentKey is the count before them.
	/// </summary>
	void OnIAPComplete(int _itemID){
		TTS_PlatformEvents.OnIncrementBuyItem (_itemID);

		int BuyItemCount = TTS_PlatformEvents.GetBuyItemCount (_itemID);

		Dictionary<string, object> _params = new Dictionary<string, object> ();
		_params.Add ("itemID", ((ItemIDEnum)_itemID).ToString ());
		_params.Add ("earnedKeys", GameParam.GetKeyAmount(_itemID));
		_params.Add ("repeatBuyCount", BuyItemCount);
		_params.Add ("currentHint", GameController.Instance.player_progress.current_hints);
		_params.Add ("currentKey", GameController.Instance.player_progress.current_keys);
		_params.Add ("answeredCategory", GameController.Instance.player_progress.unlocked_category_id.Count);
		UI_Event.PushAnalytic (GAME_ANALYTIC.T10_IAP, _params);

		GameController.Instance.AddKeys (GameParam.GetKeyAmount (_itemID));
	}

	void OnIAPFailed(){
		Debug.LogWarning ("Failed purchase IAP");
	}
}
