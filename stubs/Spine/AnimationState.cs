// Stand-in for Spine's runtime AnimationState and TrackEntry: records and prints the animation set on each track.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public class TrackEntry
	{
		public readonly int TrackIndex;
		public readonly string AnimationName;
		public readonly bool Loop;

		public TrackEntry(int trackIndex, string animationName, bool loop)
		{
			TrackIndex = trackIndex;
			AnimationName = animationName;
			Loop = loop;
		}
	}

	public class AnimationState
	{
		Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			TrackEntry entry = new TrackEntry(trackIndex, animationName, loop);
			tracks[trackIndex] = entry;
			Debug.Log("[Spine] SetAnimation track " + trackIndex + ": " + animationName + (loop ? " (loop)" : ""));
			return entry;
		}

		/// <summary>Hook for tests: the entry set last on that track, or null.</summary>
		public TrackEntry GetCurrent(int trackIndex)
		{
			TrackEntry entry;
			tracks.TryGetValue(trackIndex, out entry);
			return entry;
		}
	}
}
