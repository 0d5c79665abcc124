using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Fentaza.NativeNotification;

public class TTS_NativeNotif : MonoBehaviour
{
    IList<INativeNotificationResult> notifList;
    void Awake()
    {
        notifList = new List<INativeNotificationResult>();
    }

    void OnEnable()
    {
        TTS_PlatformEvents.SetNativeNotifE += SetNativeNotif;
        TTS_PlatformEvents.InitNativeNotifE += Init;
        TTS_PlatformEvents.ClearNativeNotifE += CancelAllNativeNotif;
    }

    void OnDisable()
    {
        TTS_PlatformEvents.SetNativeNotifE -= SetNativeNotif;
        TTS_PlatformEvents.InitNativeNotifE -= Init;
        TTS_PlatformEvents.ClearNativeNotifE -= CancelAllNativeNotif;
    }

    public static bool isInited = false;
    void Init()
    {
        #if UNITY_IOS || UNITY_ANDROID
        TTNativeNotification.Init();
        #endif
        isInited = true;
    }
    void SetNativeNotif(NativeNotifID notifID, string title, string message, float timer)
    {
        StartCoroutine(SetNativeNotifIE(notifID, title, message, timer));
    }

    IEnumerator SetNativeNotifIE(NativeNotifID notifID, string title, string message, float timer)
    {
        while (!isInited)
        {
            yield return new WaitForSeconds(1);
        }
        CancelNativeNotif(notifID);
        #if UNITY_IOS || UNITY_ANDROID
        notifList.Add(TTNativeNotification.CreateNotification((int)notifID, title, message, timer));
        TTNativeNotification.Dispatch(notifList);
        notifList.Clear();
        #endif
    }

    void CancelNativeNotif(NativeNotifID notifID)
    {
        if (!isInited)
            return;
        #if UNITY_IOS || UNITY_ANDROID
        TTNativeNotification.CancelScheduledNotification((int)notifID);
        #endif
    }

    void CancelAllNativeNotif()
    {
        if (!isInited)
            return;
        #if UNITY_IOS || UNITY_ANDROID
        TTNativeNotification.CancelAllScheduledNotification();
        #endif
    }
}
