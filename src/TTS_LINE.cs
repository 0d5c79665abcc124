using UnityEngine;

/// <summary>
/// Has no members; adding the component changes no behaviour.
/// </summary>
public class TTS_LINE : MonoBehaviour
{
}
