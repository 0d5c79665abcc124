/*
 * Start screen. The screen-anchored event activates the start button, and pressing it sends the
 * player to the gameplay tutorial if that is unfinished, otherwise to the main menu. Showing does
 * nothing, not even run the callback. Hiding plays the exit tween, then runs the callback and
 * deactivates the screen.
 */
using UnityEngine;

public class UI_StartScreen_Controller : BaseUIView {

	public GameObject startScreen;
	public UIPlayTween Tween_Enter_StartScreen, Tween_Exit_StartScreen;
	public UIButton BtnStart;

	System.Action my_callback;

	void OnEnable(){
		UI_Event.OnScreenAnchoredE += EnableStartButton;
	}

	void OnDisable(){
		UI_Event.OnScreenAnchoredE -= EnableStartButton;
	}

	void EnableStartButton ()
	{
		BtnStart.gameObject.SetActive (true);
	}

	void Start(){
		BtnStart.onClick.Add (new EventDelegate(()=>{
			UI_Event.PlaySfx (SFXState.button_positive_over);

			if(!GameController.Instance.player_progress.IS_GAMEPLAY_TUTORIAL_COMPLETED){
				GameEvents.OnGoToGameplayTutorial ();
			}else{
				UI_Controller.Instance.GoToView (MAIN_SCREEN_NAMES.MAIN_MENU);
			}
		}));
	}

	public override void ShowAction (System.Action callback)
	{

	}

	public override void HideAction (System.Action callback)
	{
		my_callback = callback;
		Tween_Exit_StartScreen.Play (true);
		Tween_Exit_StartScreen.onFinished.Clear ();
		Tween_Exit_StartScreen.onFinished.Add (new EventDelegate(OnHideComplete));
	}

	/// <summary>
	/// The callback runs before startScreen is deactivated.
	/// </summary>
	void OnHideComplete(){
		if (my_callback != null) {
			my_callback ();
		}
		startScreen.SetActive (false);
	}
}
