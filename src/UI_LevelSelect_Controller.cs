/*
 * Shows and hides the level-select screen. On show it fills the list through
 * UI_LevelSelect_Manager, plays the tween, and when it finishes lets the manager animate the items
 * and run the callback. On hide it hides the items, which runs the callback at once, then plays
 * the tween in reverse.
 */
using UnityEngine;

public class UI_LevelSelect_Controller : BaseUIView {
    public GameObject levelScreen;
    public UI_LevelSelect_Manager level_manager;

    public UIPlayTween _Tween_LevelScreen;

    #region BUILD AND VIEW UPDATE

    void OnEnable() {
        UI_Event.OnScreenAnchoredE += UI_Event_OnScreenAnchoredE;
    }

    void OnDisable() {
        UI_Event.OnScreenAnchoredE -= UI_Event_OnScreenAnchoredE;
    }

    private void UI_Event_OnScreenAnchoredE() {
        // When the anchoring event fires, the level screen object is deactivated.
        levelScreen.SetActive(false);
    }

    #endregion

    #region ANIMATION

    public override void ShowAction(System.Action callback) {
        // The list is built before the tween plays, so the items exist when the manager's ShowView
        // animates them.
        level_manager.GenerateList();
        _Tween_LevelScreen.onFinished.Clear();
        _Tween_LevelScreen.onFinished.Add(new EventDelegate(() => {
            OnShowComplete(callback);
        }));

        _Tween_LevelScreen.Play();
    }

    public override void HideAction(System.Action callback) {
        // Clearing the listener stops the reverse play from triggering OnShowComplete; HideAllItem
        // runs the callback right away, before the reverse tween ends.
        _Tween_LevelScreen.onFinished.Clear();
        level_manager.HideAllItem(callback);
        _Tween_LevelScreen.Play(false);
    }

    private void OnShowComplete(System.Action callback) {
        level_manager.ShowView(callback);
    }

    private void OnHideComplete(System.Action callback) { }

    #endregion
}
