/*
 * Declares an empty screen component with no behaviour of its own.
 */
using UnityEngine;

public class StartScreenManager : MonoBehaviour
{
}
