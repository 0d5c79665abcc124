/*
 * After a one-second delay, records main_bg's width as the screen width, raises the
 * screen-anchored event and starts the background music.
 */
using UnityEngine;

public class UI_AnchoringController : MonoBehaviour {

	public UIWidget main_bg;
	
	void Start()
	{
		Invoke("DisableAllScreen",1f);
		
	}
	void DisableAllScreen()
	{
		UI_Controller.Instance.ScreenWidth = main_bg.width;
		UI_Event.OnScreenAnchored();
        UI_Event.PlayMusic(MusicState.TTSTrivia_BGM);
	}



}
