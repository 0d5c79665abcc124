/*
 * Plays the object's UIPlayTween, in the direction set by the direction field, each time the
 * object is enabled.
 */
using UnityEngine;

public class AutoPlayAnimation : MonoBehaviour
{
	private UIPlayTween tweener;

	public bool direction = true;

	private void OnEnable()
	{
		if (tweener == null)
		{
			tweener = GetComponent<UIPlayTween>();
		}
		tweener.Play(direction);
	}
}
