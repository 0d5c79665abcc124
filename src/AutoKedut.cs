/*
 * Plays a scale tween once the player has been idle: each game action restarts the timer and stops
 * the tween, and Update starts it when the timer reaches the idle threshold.
 */
using UnityEngine;

public class AutoKedut : MonoBehaviour
{
    public TweenScale _tweenScale;
    public bool isCheckKedut;
    public float timer = 0;

	void Start ()
    {
        isCheckKedut = false;
        timer = 0;
	}
	
	void Update ()
    {
        if(isCheckKedut)
        {
            timer += Time.deltaTime;
            if(timer >= GameParam.HINT_KEDUT_IDLE_TIME)
            {
                // Clearing the flag makes the tween start only once per idle spell, until another
                // game action rearms it.
                isCheckKedut = false;
                timer = 0;
                Start_Kedut();
            }
        }
    }

    void OnEnable()
    {
        UI_Event.OnGameActionE += UI_Event_OnGameActionE;
    }

    void OnDisable()
    {
        UI_Event.OnGameActionE -= UI_Event_OnGameActionE;

        Stop_Kedut();
    }

    void UI_Event_OnGameActionE()
    {
        timer = 0;
        isCheckKedut = true;
        Stop_Kedut();
    }

    void Start_Kedut()
    {
        _tweenScale.Play(true);
    }

    void Stop_Kedut()
    {
        _tweenScale.enabled = false;
        _tweenScale.ResetToBeginning();
        _tweenScale.transform.localScale = Vector3.one;
    }
}
