/*
 * Connects UI_Event audio requests to AudioController while enabled. Enum values are passed as
 * their name strings, so member names must match the audio item names. Music is stopped before a
 * new track starts, and the ad mute event toggles all sound.
 */
using UnityEngine;

public class TTS_AudioController : MonoBehaviour {

	void OnEnable()
	{
		UI_Event.PlayMusicE += PlayMusic;
		UI_Event.PlaySfxE += PlaySFX;
		UI_Event.PlayVoiceE += PlayVoice;
		UI_Event.OnMuteSoundOnAds += UI_Event_OnMuteSoundOnAds;
	}
	
	void OnDisable()
	{
		UI_Event.PlayMusicE -= PlayMusic;
		UI_Event.PlaySfxE -= PlaySFX;
		UI_Event.PlayVoiceE -= PlayVoice;
		UI_Event.OnMuteSoundOnAds -= UI_Event_OnMuteSoundOnAds;

	}

	private void PlayMusic(MusicState state)
	{	
		AudioController.StopMusic();
		AudioController.PlayMusic( state.ToString(), 1f, 0f, 0f );
	}

	private void PlaySFX(SFXState state)
	{
		AudioController.Play( state.ToString() );
	}

	private void PlayVoice(VoiceState voice)
	{
		AudioController.Play(voice.ToString());
	}

	private void UI_Event_OnMuteSoundOnAds(bool state)
	{
		Debug.Log("UI_Event_OnMuteSoundOnAds " + state);
		AudioController.MuteSound(state);
	}

}
