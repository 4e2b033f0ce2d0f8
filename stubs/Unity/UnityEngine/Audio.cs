// Stand-ins for UnityEngine.AudioSource and AudioClip (not Unity): the clip, the loop and whether it plays; no sound.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		float m_startTime = -1f;
		bool m_playing;

		public void Play()
		{
			m_startTime = Time.time;
			m_playing = true;
		}
	}
}
