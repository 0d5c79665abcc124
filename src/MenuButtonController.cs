/*
 * Wires the menu buttons to ScreenEventManager in Awake, so a click only raises a screen event and
 * listeners such as the menu UI controller decide what opens. The start button and the category
 * panel button raise the same go-to-category event.
 */
using UnityEngine;

public class MenuButtonController: MonoBehaviour {

    public UIButton startButton;
    public UIButton backButton;
    public UIButton optionButton;
    public UIButton shopButton;
    public UIButton categoryPanelButton;
    public UIButton dailyPanelButton;
    public UIButton sponsorPanelButon;
    public UIButton gpgButton;

    public UIToggle soundToogle;
    public UIToggle musicToggle;

    private void Awake() {
        // Awake runs once per instance, so each handler is added once and is in place before any
        // click.
        InitializeButton();
    }

    private void InitializeButton() {
        startButton.onClick.Add( new EventDelegate( () => {
            ScreenEventManager.OnGoToCategory();
        } ) );
        backButton.onClick.Add( new EventDelegate( () => {
            ScreenEventManager.OnBackBtnPressed();
        } ) );
        optionButton.onClick.Add( new EventDelegate( () => {
            ScreenEventManager.OnSettingPressed();
        } ) );
        shopButton.onClick.Add( new EventDelegate( () => {
            ScreenEventManager.OnGoToShop();
        } ) );
        categoryPanelButton.onClick.Add( new EventDelegate( () => {
            ScreenEventManager.OnGoToCategory();
        } ) );
        dailyPanelButton.onClick.Add( new EventDelegate( () => {
            ScreenEventManager.OnGoTODaily();
        } ) );
        sponsorPanelButon.onClick.Add( new EventDelegate( () => {
            ScreenEventManager.OnGoToSponsor();
        } ) );
    }

}
