/*
 * Has empty enable and disable hooks, so attaching it has no effect.
 */
using UnityEngine;

public class TTS_PushNotif : MonoBehaviour
{
    void OnEnable ()
    {
    }

    void OnDisable() {
    }
}
