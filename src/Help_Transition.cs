/*
 * Checks keys every frame: key 1 plays every tween in anim_shows and key 2 plays every tween in
 * anim_hide. Both sets play forward.
 */
using UnityEngine;

public class Help_Transition : MonoBehaviour
{
	public UIPlayTween[] anim_shows;

	public UIPlayTween[] anim_hide;

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			Show();
		}
		if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			Hide();
		}
	}

	private void Show()
	{
		for (int i = 0; i < anim_shows.Length; i++)
		{
			anim_shows[i].Play(true);
		}
	}

	private void Hide()
	{
		for (int i = 0; i < anim_hide.Length; i++)
		{
			anim_hide[i].Play(true);
		}
	}
}
