// Stand-in for ClockStone Audio Toolkit's AudioController: prints what plays and keeps category volumes, the music playing and the mute state.
using System.Collections.Generic;
using UnityEngine;

public class AudioController
{
	static Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();
	static AudioObject currentMusic;
	static bool muted;

	public static AudioObject Play(string audioID)
	{
		AudioObject played = new AudioObject(audioID, 1f);
		Debug.Log("[Audio] Play " + audioID + (muted ? " (muted)" : ""));
		return played;
	}

	public static AudioObject PlayMusic(string audioID, float volume = 1, float delay = 0, float startTime = 0)
	{
		if (currentMusic != null)
			StopMusic();
		currentMusic = new AudioObject(audioID, volume);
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
		categoryVolumes[name] = volume;
		Debug.Log("[Audio] Category " + name + " volume " + volume);
	}

	/// <summary>A category never set plays at full volume (1).</summary>
	public static float GetCategoryVolume(string name)
	{
		float volume;
		if (categoryVolumes.TryGetValue(name, out volume))
			return volume;
		return 1f;
	}

	public static void MuteSound(bool mute)
	{
		muted = mute;
		Debug.Log("[Audio] " + (mute ? "Mute" : "Unmute"));
	}

	/// <summary>Hook for the player and tests: the music playing now, or null.</summary>
	public static AudioObject CurrentMusic
	{
		get { return currentMusic; }
	}

	public static bool IsMuted
	{
		get { return muted; }
	}
}
