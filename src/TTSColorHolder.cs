/*
 * Stores two inspector-set colour themes, Light and Dark.
 */
using UnityEngine;

public class TTSColorHolder : MonoBehaviour {

	public TTSColorThemes Light;
	public TTSColorThemes Dark;
	
}
