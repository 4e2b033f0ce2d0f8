// Stand-in for UnityEngine.Input (not Unity): one finger at most, at the screen point (pixels) where the host put it, until
// the host lifts it; no key is ever down (the scripts' key checks are test code).
namespace UnityEngine
{
	public enum KeyCode
	{
		Q,
		W,
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		static Touch[] s_touches = new Touch[0];

		public static int touchCount
		{
			get { return s_touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return s_touches[index];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return false;
		}

		// the host's part (not Unity API): the finger down at that screen point, or lifted (null)
		public static void SetTouch(Vector2? position)
		{
			s_touches = position.HasValue ? new Touch[] { new Touch { position = position.Value } } : new Touch[0];
		}
	}
}
