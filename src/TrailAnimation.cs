using UnityEngine;

/// <summary>
/// One pooled hint trail of HintPool; free for the next hint while isAvailable.
/// </summary>
public class TrailAnimation : MonoBehaviour
{
	public int index;
	public bool isAvailable = true;
}
