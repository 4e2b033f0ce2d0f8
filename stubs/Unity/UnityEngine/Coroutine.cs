// Stand-ins for UnityEngine.YieldInstruction, WaitForSeconds and Coroutine (not Unity): what a coroutine can wait on.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
		// true while a coroutine that yielded this must go on waiting
		internal virtual bool KeepWaiting()
		{
			return false;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_seconds;

		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_owner;
		internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal bool m_done;
		internal int m_resumeFrame;
		internal float m_resumeTime;
		internal YieldInstruction m_waitOn;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_owner = owner;
			m_stack.Push(routine);
		}

		internal override bool KeepWaiting()
		{
			return !m_done;
		}

		// runs until the next yield that waits; false once the routine has ended
		internal bool Step()
		{
			if (m_done)
				return false;
			if (Time.s_frameCount < m_resumeFrame || Time.time + 1e-5f < m_resumeTime)
				return true;
			if (m_waitOn != null)
			{
				if (m_waitOn.KeepWaiting())
					return true;
				m_waitOn = null;
			}
			while (m_stack.Count > 0)
			{
				IEnumerator top = m_stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (System.Exception e)
				{
					Debug.LogError(e);
					m_done = true;
					return false;
				}
				if (!moved)
				{
					m_stack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator)
				{
					m_stack.Push((IEnumerator)current);
					continue;
				}
				if (current is WaitForSeconds)
				{
					m_resumeTime = Time.time + ((WaitForSeconds)current).m_seconds;
					m_resumeFrame = Time.s_frameCount + 1;
					return true;
				}
				if (current is YieldInstruction && ((YieldInstruction)current).KeepWaiting())
				{
					m_waitOn = (YieldInstruction)current;
					return true;
				}
				m_resumeFrame = Time.s_frameCount + 1;
				return true;
			}
			m_done = true;
			return false;
		}
	}
}
