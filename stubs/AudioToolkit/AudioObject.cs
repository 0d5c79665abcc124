// Stand-in for ClockStone Audio Toolkit's AudioObject: the one sound that Play / PlayMusic started.
public class AudioObject
{
	public readonly string audioID;
	public readonly float volume;

	public AudioObject(string audioID, float volume)
	{
		this.audioID = audioID;
		this.volume = volume;
	}
}
