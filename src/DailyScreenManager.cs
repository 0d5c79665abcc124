/*
 * Daily screen transitions: enter enables the enter tween player and reports done at once, while
 * exit waits for playTween to finish. A back press, from ScreenEventManager's event or the Escape
 * key, plays the exit and then goes to the category screen.
 */
using UnityEngine;

public class DailyScreenManager :UIAnimation
{
	static System.Action callback;
	
    public UIPlayTweenPlayer tweenGroupEnter;
    public UIPlayTweenPlayer tweenGroupExit;

	public UIPlayTween playTween;
	
	void OnEnable()
	{
		ScreenEventManager.onBackBtnPressedE += OnBackBtnPressed;
	}
							   
    protected override void EnterTween(System.Action callback)
    {
        tweenGroupEnter.enabled = true;
        if(callback != null) callback();
    }
    
    protected override void ExitTween(System.Action callback)
    {
        tweenGroupExit.enabled = true;
		playTween.onFinished.Add(new EventDelegate(()=>
		                                           {
			callback();
			playTween.onFinished.Clear();
		}));
    }
	
	void Update()
	{
		// Unity reports the Android back button as KeyCode.Escape, so it takes the same exit path.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackBtnPressed();
		}
	}

	void OnBackBtnPressed()
	{
		ExitTween(()=>
		          {
			ScreenEventManager.OnGoToCategory();
		});
	}

	void OnDisable()
	{
		ScreenEventManager.onBackBtnPressedE -= OnBackBtnPressed;
	}
}
