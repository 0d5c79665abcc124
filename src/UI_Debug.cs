/*
 * Shows the game version once at Start and, every frame, the controller's isCanPressButton flag.
 */
using UnityEngine;

public class UI_Debug : MonoBehaviour
{
	public UILabel labelGameVersion;

	public UILabel labelGameLog;

	private void Start()
	{
		labelGameVersion.text = GameParam.GAME_VERSION;
	}

	private void Update()
	{
		labelGameLog.text = "isCanPressButton " + UI_Controller.Instance.isCanPressButton;
	}
}
