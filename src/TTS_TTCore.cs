/*
 * Connects the core SDK to the platform event relay: while enabled it serves init, support-email
 * and connectivity requests, and its init callback marks core and analytics as initialised, then
 * raises native-notification, ads and KadoSaku init.
 */
using UnityEngine;
using System;
using Fentaza.Core;
using Fentaza.Utilities;

public class TTS_TTCore : MonoBehaviour
{
    public static bool isInitted = false;

    void OnEnable()
    {
        TTS_PlatformEvents.InitTTCoreE += Init;
        TTS_PlatformEvents.SendSupportEmailE += ContactUs;
        TTS_PlatformEvents.GetInternetConnectionE += GetInternetConnection;
    }

    void OnDisable()
    {
        TTS_PlatformEvents.InitTTCoreE -= Init;
        TTS_PlatformEvents.SendSupportEmailE -= ContactUs;
        TTS_PlatformEvents.GetInternetConnectionE -= GetInternetConnection;
    }

    void Init()
    {
        TTCore.Init(delegate (bool isSuccess, Exception error)
        {
            // Both flags are set whatever isSuccess says, so they mean the init callback ran, not
            // that init succeeded.
            isInitted = true;
            TTS_Analytic.isInitted = true;

            TTS_PlatformEvents.InitNativeNotif();
            TTS_PlatformEvents.InitAds();
            TTS_PlatformEvents.InitKadoSaku();
        });
    }

    void ContactUs()
    {
        UserSupport.SendSupportEmail ();
	}

	bool GetInternetConnection()
    {
        return TTCore.CheckInternetConnection();
    }
}
