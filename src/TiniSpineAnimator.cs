/*
 * Drives a character Animator. On enable it plays a random entrance and schedules repeating idles;
 * while enabled, puzzle events trigger a random correct or wrong animation with a matching voice.
 */
using UnityEngine;
using System;

public class TiniSpineAnimator : MonoBehaviour {

	public Animator _TiniAnimator;
	
	void OnEnable () {
		DoRandomAppear();
		GameplayEvents.OnPuzzleCorrectE += DoRandomCorrectAnim;
		GameplayEvents.OnPuzzleWrongE += DoRandomWrongAnim;
	}
	
	void OnDisable () {
		CancelInvoke("DoRandomIdle");
		GameplayEvents.OnPuzzleCorrectE -= DoRandomCorrectAnim;
		GameplayEvents.OnPuzzleWrongE -= DoRandomWrongAnim;
	}
	
	void DoRandomCorrectAnim()
	{
		// Integer Random.Range excludes the maximum, so ids are 0 to 4 here and 0 to 3 for wrong
		// answers.
		int id = UnityEngine.Random.Range(0,5);
		_TiniAnimator.SetInteger("CorrectID",id);
		_TiniAnimator.SetTrigger("DoCorrect");	

		UI_Event.PlayVoice(VoiceState.voice_correct);

	}

	void DoRandomWrongAnim()
	{
		int id = UnityEngine.Random.Range(0,4);
		_TiniAnimator.SetInteger("WrongID",id);
		_TiniAnimator.SetTrigger("DoWrong");
		
		UI_Event.PlayVoice(VoiceState.voice_wrong);

	}

	void DoRandomAppear()
	{
		int id = UnityEngine.Random.Range(0,3);
		_TiniAnimator.SetInteger("AppearID",id);
		_TiniAnimator.SetTrigger("DoEnterTini");	
 
		// RandomRange is read once here, so the idle interval, between 6 and 15 seconds, stays
		// fixed until the next enable.
		InvokeRepeating("DoRandomIdle", 3.0f, RandomRange);
	}

	float RandomRange
	{
		get
		{
			return UnityEngine.Random.Range(6.0f,15.0f);
		}
	}

	void DoRandomIdle()
	{
		_TiniAnimator.SetTrigger("DoIdle"); 
		
		UI_Event.PlayVoice(VoiceState.voice_idle);
	}

}
