// Stand-in for the Unity engine (headless, no drawing): Time, advanced one frame at a time by Engine.Frame.
namespace UnityEngine {

	public static class Time {
		internal static double s_Time, s_Unscaled, s_LevelTime;
		internal static float s_DeltaTime, s_TimeScale = 1f;
		internal static int s_FrameCount;

		public static float deltaTime { get { return s_DeltaTime; } }
		/// <summary>
		/// Sums the frame times given to Advance, so it holds still within a frame, unlike Unity's
		/// real clock.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)s_Unscaled; } }
		public static float timeSinceLevelLoad { get { return (float)s_LevelTime; } }
		public static int frameCount { get { return s_FrameCount; } }

		public static float timeScale {
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		internal static void Advance(float frameTime) {
			s_FrameCount++;
			s_Unscaled += frameTime;
			s_DeltaTime = frameTime * s_TimeScale;
			s_Time += s_DeltaTime;
			s_LevelTime += s_DeltaTime;
		}

		internal static void Reset() {
			s_Time = s_Unscaled = s_LevelTime = 0.0;
			s_DeltaTime = 0f;
			s_TimeScale = 1f;
			s_FrameCount = 0;
		}
	}
}
