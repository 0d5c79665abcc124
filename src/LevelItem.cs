/*
 * Level button that labels itself "Babak N". When it is pressed while UI_Controller allows input,
 * it plays its tween backwards and loads the gameplay scene once the tween finishes.
 */
using UnityEngine;

public class LevelItem : MonoBehaviour 
{
	public UILabel levelLabel;
	public UIPlayTween enterTween;
	
	private UIButton levelButton;
	
	void Awake()
	{
		levelButton = GetComponent<UIButton>();
		levelButton.onClick.Add(new EventDelegate(()=>
		                                          {					
			OnBtnPressed();
		}));
	}
	
	public void SetLabel(int index)
	{
		levelLabel.text = "Babak " + index;
	}
	
	public void OnBtnPressed()
	{
		if(!UI_Controller.Instance.isCanPressButton)
		{
			return;
		}
		
		ExitAnimation();
	}
	
	private void GoToGamePlay()
	{
		ScreenEventManager.OnChangedScene(SceneName.GameplayScene);
	}
	
	public void EnterAnimation()
	{
		enterTween.Play(true);
	}
	
	public void ExitAnimation()
	{
		enterTween.Play(false);
		// The handler clears onFinished after loading the scene, so a later play does not trigger
		// a second load.
		enterTween.onFinished.Add(new EventDelegate(()=>
		                                            {
			GoToGamePlay();
			enterTween.onFinished.Clear();
		}));
	}
}
