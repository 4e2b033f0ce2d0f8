// Stand-ins for UnityEngine.Animation, AnimationClip and AnimationState (not Unity): which clip plays, since when and for how long; nothing moves.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode = WrapMode.Default;
	}

	// a clip's state in its Animation: its length
	public class AnimationState
	{
		public float length;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public List<AnimationClip> clips = new List<AnimationClip>();
		public WrapMode wrapMode = WrapMode.Default;

		string m_playing;
		float m_startTime;
		float m_length;
		bool m_loop;

		public bool isPlaying
		{
			get { return m_playing != null && (m_loop || Time.time - m_startTime < m_length); }
		}

		public bool IsPlaying(string name)
		{
			return isPlaying && m_playing == name;
		}

		AnimationClip GetClip(string name)
		{
			if (clip != null && clip.name == name)
				return clip;
			foreach (AnimationClip c in clips)
			{
				if (c != null && c.name == name)
					return c;
			}
			return null;
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationClip c = GetClip(name);
				// Each read builds a fresh state holding only the length, so anything written to
				// it is lost; Unity instead returns the clip's one lasting state.
				return c == null ? null : new AnimationState { length = c.length };
			}
		}

		public bool Play()
		{
			return clip != null && Play(clip.name);
		}

		public bool Play(string name)
		{
			AnimationClip c = GetClip(name);
			if (c == null)
				return false;
			m_playing = name;
			m_startTime = Time.time;
			m_length = c.length;
			WrapMode mode = c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode;
			m_loop = mode == WrapMode.Loop || mode == WrapMode.PingPong;
			return true;
		}

		public void Stop()
		{
			m_playing = null;
		}

		// back to the start of the clip
		public void Rewind()
		{
			m_startTime = Time.time;
		}

		public void AddClip(AnimationClip c, string newName)
		{
			c.name = newName;
			clips.Add(c);
		}
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
	}
}
