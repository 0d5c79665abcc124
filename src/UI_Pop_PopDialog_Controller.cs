/*
 * Drives one shared modal dialog, reached through a singleton that is looked up on first use. A
 * caller picks a POP_TYPE; SetDialogView turns on the header and content at that enum index and
 * only the buttons that type uses, and the yes and no callbacks are stored until a button is
 * pressed. Showing plays the black fader and the dialog tween. Hiding reverses the dialog, and
 * also the fader when isAutoHideFader is set. Back-button input is turned off when each animation
 * starts and on again in its onFinished handler.
 */
using UnityEngine;
using System.Collections;

public class UI_Pop_PopDialog_Controller : MonoBehaviour {

	static UI_Pop_PopDialog_Controller _instance;
	public static UI_Pop_PopDialog_Controller Instance{
		get{
			if(_instance == null){
				// Found by scene search on first access and cached; if no instance is in the scene
				// this stays null and is searched again next time.
				_instance = FindObjectOfType<UI_Pop_PopDialog_Controller>();
			}

			return _instance;
		}
	}

	public bool isPopDialogShowed;

	public POP_TYPE DebugCurrentPopType;
	/// <summary>
	/// Replaced by each show call. ShowOkDialog clears both, so its button only hides the dialog.
	/// </summary>
	System.Action OnYesCallback, OnNoCallback;

	public UILabel yesLabel, noLabel;
	public UIButton yesButton, noButton, iapButton, eventButton, closeButton, okDialogButton;

	public UIPlayTween _AnimatorDialog, _AnimatorFader, _AnimatorUnlocked;

	public GameObject _Brownies, _EsTeh;

	public UISprite _shopSprite;
	public UILabel _shopLabel;
	public UILabel _okDialogContent, _okDialogButton;

	public GameObject _EventImageLoader;
	public UI2DSprite _EventLockHeader;
	public UILabel _EventLockInfo;

	public GameObject LoadingScreen;

	public GameObject[] DialogHeader;
	public GameObject[] DialogContent;

	/// <summary>
	/// When false, hiding the dialog leaves the black fader shown and back-button input off.
	/// </summary>
	bool isAutoHideFader;

	void Start () {
		yesButton.onClick.Add (new EventDelegate (OnButtonYes));
		noButton.onClick.Add (new EventDelegate (OnButtonNo));
		okDialogButton.onClick.Add (new EventDelegate (OnButtonYes));
		iapButton.onClick.Add (new EventDelegate (OnButtonYes));
		eventButton.onClick.Add (new EventDelegate (OnButtonYes));
		closeButton.onClick.Add (new EventDelegate (OnButtonNo));
	}
	
	/// <summary>
	/// The callback runs after HidePopDialog. If it opens another dialog, that show call clears the
	/// hide's onFinished handler and puts its own in place.
	/// </summary>
	void OnButtonYes(){
		UI_Event.PlaySfx (SFXState.button_positive);
		HidePopDialog ();
		if (OnYesCallback != null) {
			OnYesCallback ();
		}
	}

	void OnButtonNo(){
		UI_Event.PlaySfx (SFXState.button_positive);
		// Hides as the forced path does, so the fader always hides on a no or close press, but
		// without its second button sound.
		isAutoHideFader = true;
		HidePopDialog ();
		if (OnNoCallback != null) {
			OnNoCallback ();
		}
	}

	/// <summary>
	/// Cycles through POP_TYPE values by the count of enum names. For example, with 8 names, type 7
	/// wraps to 0.
	/// </summary>
	void DebugNextDialog(){
		int next_type = (int)DebugCurrentPopType;
		next_type += 1;
		if (next_type >= System.Enum.GetNames (typeof(POP_TYPE)).Length) {
			next_type = 0;
		}	
		_AnimatorFader.Play (true);
		_AnimatorDialog.Play (true);
		SetDialogView ((POP_TYPE)next_type);
	}

	public void SetCustomShopView(string sprite_name, string info){
		_shopSprite.spriteName = sprite_name;
		_shopLabel.text = info;
	}

	public void SetCustomUnlockEventView(string image_url, string info){
		_EventImageLoader.SetActive (true);
		// The result arrives in OnGetSpriteComplete; the loader object stays active unless a
		// non-null sprite comes back.
		NGUI_SpriteLoader.Instance.LoadSprite (image_url, OnGetSpriteComplete);
		_EventLockInfo.text = info;
	}

	void OnGetSpriteComplete(Sprite result){
		if (result != null) {
			_EventImageLoader.SetActive (false);
			_EventLockHeader.gameObject.SetActive (true);
			_EventLockHeader.sprite2D = result;
		} else {
			Debug.Log ("Get Sprite Fail");
		}
	}

	/// <summary>
	/// By default isAutoHideFader is true, so the fader goes away with the dialog.
	/// </summary>
	public void ShowPopUpDialog(POP_TYPE popType, System.Action yes_callback = null, System.Action no_callback = null, bool isAutoHideFader = true){
		UI_Controller.Instance.SettBackButtonState (false);
		SetDialogView (popType);
		OnYesCallback = yes_callback;
		OnNoCallback = no_callback;
		this.isAutoHideFader = isAutoHideFader;

		ShowBlackFader ();
		_AnimatorDialog.onFinished.Clear ();
		_AnimatorDialog.onFinished.Add (new EventDelegate(()=>{
			UI_Controller.Instance.SettBackButtonState (true);
			isPopDialogShowed = true;
		}));
		_AnimatorDialog.Play (true);
	}

	public void ShowOkDialog(string customMsg, string customBtnLabel){
		isAutoHideFader = true;
		UI_Controller.Instance.SettBackButtonState (false);
		SetDialogView (POP_TYPE.OK_DIALOG);
		OnYesCallback = null;
		OnNoCallback = null;
		_okDialogContent.text = customMsg;
		_okDialogButton.text = customBtnLabel;

		ShowBlackFader ();
		_AnimatorDialog.onFinished.Clear ();
		_AnimatorDialog.onFinished.Add (new EventDelegate(()=>{
			UI_Controller.Instance.SettBackButtonState (true);
			isPopDialogShowed = true;
		}));
		_AnimatorDialog.Play (true);
	}

	public void ForceHideDialog(){
		UI_Event.PlaySfx (SFXState.button_positive);
		isAutoHideFader = true;
		HidePopDialog ();
	}

	void HidePopDialog(){
		UI_Controller.Instance.SettBackButtonState (false);
		_AnimatorDialog.onFinished.Clear ();
		_AnimatorDialog.onFinished.Add (new EventDelegate(()=>{
			isPopDialogShowed = false;
			if(isAutoHideFader){
				UI_Controller.Instance.SettBackButtonState (true);
				HideBlackFader ();
			}
		}));
		_AnimatorDialog.Play (false);
	}

	/// <summary>
	/// Waits 0.5 s, shows the unlocked banner for 1 s, then reverses it and hides the fader. The
	/// callback runs as soon as the reverse starts, not when it ends.
	/// </summary>
	public void ShowUnlockedDialog(System.Action callback = null){
		StartCoroutine(ShowingUnlock(callback));
	}

	IEnumerator ShowingUnlock(System.Action callback = null){
		yield return new WaitForSeconds(0.5f);
		UI_Controller.Instance.SettBackButtonState (false);
		_AnimatorUnlocked.Play (true);
		yield return new WaitForSeconds (1f);
		_AnimatorUnlocked.onFinished.Clear ();
		_AnimatorUnlocked.onFinished.Add (new EventDelegate(()=>{
			UI_Controller.Instance.SettBackButtonState (true);
		}));
		_AnimatorUnlocked.Play (false);
		HideBlackFader ();

		if(callback != null){
			callback();
		}
	}

	void ShowBlackFader(){
		_AnimatorFader.onFinished.Clear ();
		_AnimatorFader.Play (true);
	}

	/// <summary>
	/// Back-button input returns only once the fader has fully played out.
	/// </summary>
	void HideBlackFader(){
		_AnimatorFader.onFinished.Clear ();
		_AnimatorFader.onFinished.Add (new EventDelegate(()=>{
			UI_Controller.Instance.SettBackButtonState (true);
		}));
		_AnimatorFader.Play (false);
	}

	void SetCustomYesNoDialog(string yes, string no){
		yesLabel.text = yes;
		noLabel.text = no;
	}

	/// <summary>
	/// Both arrays are indexed by the enum value, so DialogHeader needs at least as many entries as
	/// DialogContent, and both need an entry at every POP_TYPE index used.
	/// </summary>
	void SetDialogView(POP_TYPE popType){
		DebugCurrentPopType = popType;
		for (int i = 0; i < DialogContent.Length; i++) {
			DialogContent[i].SetActive (false);
			DialogHeader [i].SetActive (false);
		}

		DialogContent[(int)popType].SetActive (true);
		DialogHeader [(int)popType].SetActive (true);
		yesButton.gameObject.SetActive (false);
		noButton.gameObject.SetActive (false);
		iapButton.gameObject.SetActive (false);
		eventButton.gameObject.SetActive (false);
		closeButton.gameObject.SetActive (false);
		okDialogButton.gameObject.SetActive (false);
		_Brownies.SetActive (false);
		_EsTeh.SetActive (false);
		// Each case turns on its own buttons. A type with no case, such as DIALOG_SHOP, gets the
		// yes and no pair with the default labels.
		switch (popType) {
		case POP_TYPE.UNLOCK_EVENT_CATEGORY:
			eventButton.gameObject.SetActive (true);
			closeButton.gameObject.SetActive (true);
			break;
		case POP_TYPE.DAILY_UNLOCK_IAP:
			iapButton.gameObject.SetActive (true);
			_Brownies.SetActive (true);
			closeButton.gameObject.SetActive (true);
			break;
		case POP_TYPE.GAME_HINT_IAP:
			iapButton.gameObject.SetActive (true);
			_EsTeh.SetActive (true);
			closeButton.gameObject.SetActive (true);
			break;
		case POP_TYPE.REVIEW_ASK:
			SetCustomYesNoDialog ("SUKA", "TIDAK");
			yesButton.gameObject.SetActive (true);
			noButton.gameObject.SetActive (true);
			break;
		case POP_TYPE.REVIEW_GOOD:
			SetCustomYesNoDialog ("OKE", "NANTI YAH");
			yesButton.gameObject.SetActive (true);
			noButton.gameObject.SetActive (true);
			break;
		case POP_TYPE.OK_DIALOG:
			okDialogButton.gameObject.SetActive (true);
			break;
		default:
			SetCustomYesNoDialog ("OK", "TIDAK");
			yesButton.gameObject.SetActive (true);
			noButton.gameObject.SetActive (true);
			break;
		}
	}

	public void ShowLoadingScreen(bool val){
		LoadingScreen.SetActive (val);
	}
}
