// Stand-ins for UnityEngine.AudioSource and AudioClip (not Unity): the clip, the loop and whether it plays; no sound.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool mute;

		float m_startTime = -1f;
		bool m_playing;

		public bool isPlaying
		{
			get { return m_playing && clip != null && (loop || Time.time - m_startTime < clip.length); }
		}

		public void Play()
		{
			m_startTime = Time.time;
			m_playing = true;
		}

		public void Stop()
		{
			m_playing = false;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
		}
	}
}
