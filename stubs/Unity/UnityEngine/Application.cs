// Stand-in for UnityEngine.Application (not Unity): the platform and the level loaded through the host's scene builders.
namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		internal static string s_loadedLevelName = "";

		public static string loadedLevelName
		{
			get { return s_loadedLevelName; }
		}

		// the level is built at the end of the frame, as Unity does
		public static void LoadLevel(string name)
		{
			EngineDriver.RequestLevel(name);
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		WindowsEditor = 7,
		LinuxPlayer = 13,
	}
}
