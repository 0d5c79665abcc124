using System;
using UnityEngine;
using UniRx;
#if UNITY_IOS || UNITY_ANDROID
using Fentaza.IAP;
#endif

public class TTS_IAP : MonoBehaviour
{
    private bool isInited = false;

    private void OnEnable()
    {
        isInited = true;
        UI_Event.BuyIAPE += BuyIAP;
        UI_Event.BuyIAPWithCallBackE += BuyIAPWitchIndexCallback;
    }

    private void OnDisable()
    {
        UI_Event.BuyIAPE -= BuyIAP;
        UI_Event.BuyIAPWithCallBackE -= BuyIAPWitchIndexCallback;
    }

    void BlockRaycast(bool isTrue)
    {
        TTS_PlatformEvents.BlockRayCast(isTrue);
    }

    void BuyIAP(ItemIDEnum itemID, Action onCompleted, Action onFailed)
    {
        if (!isInited)
            return;
        TTS_PlatformEvents.HideBannerAds();
        UI_Pop_PopDialog_Controller.Instance.ShowLoadingScreen(true);
        string _itemID = "com.fentaza.ttstrivia." + itemID.ToString();
        Debug.Log("begin buy item " + _itemID);
        #if UNITY_IOS || UNITY_ANDROID
        TTIAP.Purchase(_itemID, result =>{
            if(result.IsSuccess){
                if(onCompleted != null)
                {
                    onCompleted();
                }
                Debug.Log("success purchase item");
            }else{
                if(onFailed != null)
                {
                    onFailed();
                }
                Debug.Log(result.Error.ToString());
            }
            UI_Pop_PopDialog_Controller.Instance.ShowLoadingScreen(false);

        });
        #endif
    }

    void BuyIAPWitchIndexCallback(ItemIDEnum itemID, Action<int> onCompleted, Action onFailed)
    {
        if (!isInited)
            return;
        TTS_PlatformEvents.HideBannerAds();
        UI_Pop_PopDialog_Controller.Instance.ShowLoadingScreen(true);
        string _itemID = "com.fentaza.ttstrivia." + itemID.ToString();
        Debug.Log("begin buy item " + _itemID);
        #if UNITY_IOS || UNITY_ANDROID
        TTIAP.Purchase(_itemID, result =>{
            MainThreadDispatcher.Post((_x) =>
            {

                if (result.IsSuccess)
                {
                    if (onCompleted != null)
                    {
                        onCompleted((int)itemID);
                    }
                }else{
                    if (onFailed != null)
                    {
                        onFailed();
                    }
                }
                UI_Pop_PopDialog_Controller.Instance.ShowLoadingScreen(false);

            }, result);
        });
        #endif
    }

    int GetKeyAmount(int _itemID)
    {
        int _keyAmount = 0;
        switch (_itemID)
        {
            case 0:// com.fentaza.ttstrivia.key_5
                _keyAmount = 5;
                break;
            case 1:// com.fentaza.ttstrivia.key_12
                _keyAmount = 12;
                break;
            case 2:// com.fentaza.ttstrivia.key_26
                _keyAmount = 26;
                break;
            case 3:// com.fentaza.ttstrivia.key_70
                _keyAmount = 70;
                break;
            case 4:// com.fentaza.ttstrivia.key_150
                _keyAmount = 150;
                break;
            case 5:// com.fentaza.ttstrivia.hint_50
                _keyAmount = 0;
                break;
        }
        return _keyAmount;
    }

    void SwitchCaseItem(string itemID)
    {
        switch (itemID)
        {
            case "com.fentaza.ttstrivia.key_5":
                DebugText.Instance.SetText("5 kunci");
                break;
            case "com.fentaza.ttstrivia.key_12":
                DebugText.Instance.SetText("10 kunci");
                break;
            case "com.fentaza.ttstrivia.key_26":
                DebugText.Instance.SetText("20 kunci");
                break;
            case "com.fentaza.ttstrivia.key_70":
                DebugText.Instance.SetText("50 kunci");
                break;
            case "com.fentaza.ttstrivia.key_150":
                DebugText.Instance.SetText("100 kunci");
                break;
            case "com.fentaza.ttstrivia.hint_50":
                DebugText.Instance.SetText("50 Hints");
                break;
            case "com.fentaza.ttstrivia.daily_puzzle_subcribe":
                Debug.Log("subcribe to daily puzzle");
                break;
        }
    }
}
