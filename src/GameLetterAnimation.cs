using UnityEngine;

/// <summary>
/// One pooled letter animation of HintPool; free for the next hint while isAvailable.
/// </summary>
public class GameLetterAnimation : MonoBehaviour
{
	public int index;
	public bool isAvailable = true;
}
