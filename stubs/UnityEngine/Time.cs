// Stand-in for UnityEngine.Time: a simulated clock that EngineLoop advances by FrameStep each frame.
namespace UnityEngine
{
	public static class Time
	{
		internal static double timeD;

		public static float time { get { return (float)timeD; } }
		public static float deltaTime { get { return EngineLoop.FrameStep; } }
		public static int frameCount { get; internal set; }

		internal static void Advance()
		{
			frameCount++;
			timeD += EngineLoop.FrameStep;
		}

		internal static void Reset()
		{
			timeD = 0;
			frameCount = 0;
		}
	}
}
