/*
 * Drives the options window and its tutorial, credit and contact sub-windows. onOption records
 * whether the options page itself is in front. On back (Escape or the back event), the whole
 * object is hidden when it is; otherwise the sub-windows close and the options page returns. The
 * home and shop buttons only raise screen events.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionManager : MonoBehaviour {

    public GameObject TutorialWindow, CreditWindow, ContactUsWindow;
    [SerializeField]
    private bool onOption;

    public UIButton homeButton;
    public UIButton shopButton;
    public UIButton tutorialButton;
    public UIButton creditButton;
    public UIButton contactButton;

    private void OnEnable() {
        ScreenEventManager.onBackBtnPressedE += OnBackBtnPressed;
        // Each time the window is shown, it starts on the options page.
        onOption = true;
    }

    private void Start() {
        homeButton.onClick.Add( new EventDelegate( () => {
            GotoHome();
        } ) );
        shopButton.onClick.Add( new EventDelegate( () => {
            GoToShop();
        } ) );
        tutorialButton.onClick.Add( new EventDelegate( () => {
            ShowTutorial();
        } ) );
        creditButton.onClick.Add( new EventDelegate( () => {
            ShowCredit();
        } ) );
        contactButton.onClick.Add( new EventDelegate( () => {
            ShowContactUs();
        } ) );
    }

    private void Update() {
        if( Input.GetKeyDown( KeyCode.Escape ) ) {
            OnBackBtnPressed();
        }      
    }

    public void MusicOnOff() {
    }

    public void SoundOnOff() {
    }
    public void OnBackBtnPressed() {
        if( onOption ) {
            onOption = false;
            gameObject.SetActive( false );
        } else {
            CloseAllWindow();
        }
    }
    public void GotoHome() {
        ScreenEventManager.OnGoingToHome();
    }
    public void GoToShop() {
        ScreenEventManager.OnGoToShop();
    }
    public void ShowTutorial() {
        // Opening a sub-window makes the next back close it instead of the options window.
        onOption = false;
        TutorialWindow.SetActive( true );
    }
    public void ShowContactUs() {        
        onOption = false;
        ContactUsWindow.SetActive( true );
    }
    public void ShowCredit() {        
        onOption = false;
        CreditWindow.SetActive( true );
    }
    private void CloseAllWindow() {
        // Resetting the flag makes the following back hide the options window.
        onOption = true;
        CreditWindow.SetActive( false );
        TutorialWindow.SetActive( false );
        ContactUsWindow.SetActive( false );
    }
    private void OnDisable() {
        ScreenEventManager.onBackBtnPressedE -= OnBackBtnPressed;
    }

}
