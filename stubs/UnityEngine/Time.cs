// Stand-in for UnityEngine.Time: a simulated clock that EngineLoop advances by FrameStep each frame.
namespace UnityEngine
{
	public static class Time
	{
		internal static double timeD;
		internal static double unscaledTimeD;
		static float scale = 1f;

		public static float time { get { return (float)timeD; } }
		public static float unscaledTime { get { return (float)unscaledTimeD; } }
		public static float realtimeSinceStartup { get { return (float)unscaledTimeD; } }
		public static float timeSinceLevelLoad { get { return (float)(timeD - levelLoadTime); } }
		public static float deltaTime { get { return EngineLoop.FrameStep * scale; } }
		public static float unscaledDeltaTime { get { return EngineLoop.FrameStep; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float maximumDeltaTime { get; set; } = 0.3333333f;
		public static int frameCount { get; internal set; }
		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}

		internal static double levelLoadTime;

		internal static void Advance()
		{
			frameCount++;
			unscaledTimeD += EngineLoop.FrameStep;
			timeD += (double)EngineLoop.FrameStep * scale;
		}

		internal static void Reset()
		{
			timeD = 0;
			unscaledTimeD = 0;
			levelLoadTime = 0;
			scale = 1f;
			frameCount = 0;
		}
	}
}
