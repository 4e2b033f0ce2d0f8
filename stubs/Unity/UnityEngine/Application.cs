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

		public static bool isEditor
		{
			get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor; }
		}

		// the level is built at the end of the frame, as Unity does
		public static void LoadLevel(string name)
		{
			EngineDriver.RequestLevel(name);
		}

		public static void Quit()
		{
			EngineDriver.QuitRequested = true;
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
	}
}
