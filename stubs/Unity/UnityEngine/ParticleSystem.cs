// Stand-in for UnityEngine.ParticleSystem (not Unity): alive for its duration after Play; no particles. With playOnAwake it
// plays each time its object is activated, as Unity's does (a Behaviour here only for that OnEnable).
namespace UnityEngine
{
	public class ParticleSystem : Behaviour
	{
		public float duration = 1f;
		public bool loop;
		public bool playOnAwake = true;

		float m_startTime = -1f;
		bool m_stopped = true;

		void OnEnable()
		{
			if (playOnAwake)
				Play();
		}

		public bool isPlaying
		{
			get { return !m_stopped && (loop || Time.time - m_startTime < duration); }
		}

		public void Play()
		{
			m_startTime = Time.time;
			m_stopped = false;
		}

		public bool IsAlive()
		{
			return isPlaying;
		}

		// alive itself or, with withChildren, any particle system under it
		public bool IsAlive(bool withChildren)
		{
			if (!withChildren)
				return IsAlive();
			foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
			{
				if (ps.IsAlive())
					return true;
			}
			return false;
		}
	}
}
