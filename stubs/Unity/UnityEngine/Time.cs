// Stand-in for UnityEngine.Time (not Unity): a fixed step a frame (1/30 s), scaled by timeScale; the driver advances it.
namespace UnityEngine
{
	public static class Time
	{
		public const float Step = 1f / 30f;

		internal static float s_time;
		internal static int s_frameCount;

		public static float timeScale = 1f;

		public static float deltaTime { get { return Step * timeScale; } }
		/// <summary>
		/// Not smoothed here, unlike Unity's.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float time { get { return s_time; } }
	}
}
