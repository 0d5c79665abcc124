// Stand-in for ClockStone Audio Toolkit's AudioObject: the one sound that Play / PlayMusic started.
public class AudioObject
{
	public readonly string audioID;

	public AudioObject(string audioID)
	{
		this.audioID = audioID;
	}
}
