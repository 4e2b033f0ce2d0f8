// Stand-in for UnityEngine.Screen (not Unity): the screen's size in pixels, which the host (or a test) sets; 640 x 960 at first (2:3).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}
}
