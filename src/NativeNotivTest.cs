using UnityEngine;

public class NativeNotivTest : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Schedules an ENERGY notification one unit ahead. This only works if a SetNativeNotif
        // listener is enabled before Start.
        TTS_PlatformEvents.SetNativeNotif(NativeNotifID.ENERGY, "test", "test", 1f);
    }
}
