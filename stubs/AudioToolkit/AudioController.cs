// Stand-in for ClockStone Audio Toolkit's AudioController: prints what plays and keeps the music playing, the category volumes (music is BGM, the rest SFX) and the mute state.
using System.Collections.Generic;
using UnityEngine;

public class AudioController
{
	static AudioObject currentMusic;
	static bool muted;
	static Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();

	static string Silent(string category)
	{
		float volume;
		return muted ? " (muted)" : categoryVolumes.TryGetValue(category, out volume) && volume <= 0 ? " (silent)" : "";
	}

	public static AudioObject Play(string audioID)
	{
		AudioObject played = new AudioObject(audioID);
		Debug.Log("[Audio] Play " + audioID + Silent("SFX"));
		return played;
	}

	public static AudioObject PlayMusic(string audioID, float volume = 1, float delay = 0, float startTime = 0)
	{
		if (currentMusic != null)
			StopMusic();
		currentMusic = new AudioObject(audioID);
		Debug.Log("[Audio] PlayMusic " + audioID + " volume " + volume
			+ (delay > 0 ? " delay " + delay : "") + (startTime > 0 ? " from " + startTime : "")
			+ Silent("BGM"));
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
		categoryVolumes[name] = volume;
		Debug.Log("[Audio] Category " + name + " volume " + volume);
	}

	public static void MuteSound(bool mute)
	{
		muted = mute;
		Debug.Log("[Audio] " + (mute ? "Mute" : "Unmute"));
	}
}
