// Stand-in for UnityEngine.Handheld (not Unity): the phone's vibration; nothing vibrates here.
namespace UnityEngine
{
	public static class Handheld
	{
		public static void Vibrate()
		{
		}
	}
}
