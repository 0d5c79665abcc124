// Stand-in for ClockStone Audio Toolkit's AudioController: prints what plays and keeps the music playing and the mute state.
using UnityEngine;

public class AudioController
{
	static AudioObject currentMusic;
	static bool muted;

	public static AudioObject Play(string audioID)
	{
		AudioObject played = new AudioObject(audioID);
		Debug.Log("[Audio] Play " + audioID + (muted ? " (muted)" : ""));
		return played;
	}

	public static AudioObject PlayMusic(string audioID, float volume = 1, float delay = 0, float startTime = 0)
	{
		if (currentMusic != null)
			StopMusic();
		currentMusic = new AudioObject(audioID);
		Debug.Log("[Audio] PlayMusic " + audioID + " volume " + volume
			+ (delay > 0 ? " delay " + delay : "") + (startTime > 0 ? " from " + startTime : "")
			+ (muted ? " (muted)" : ""));
		return currentMusic;
	}

	/// <summary>Answers whether some music was playing.</summary>
	public static bool StopMusic()
	{
		if (currentMusic == null)
			return false;
		Debug.Log("[Audio] StopMusic " + currentMusic.audioID);
		currentMusic = null;
		return true;
	}

	public static void SetCategoryVolume(string name, float volume)
	{
		Debug.Log("[Audio] Category " + name + " volume " + volume);
	}

	public static void MuteSound(bool mute)
	{
		muted = mute;
		Debug.Log("[Audio] " + (mute ? "Mute" : "Unmute"));
	}
}
