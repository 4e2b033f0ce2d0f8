// Stand-in for UnityEngine.MonoBehaviour (not Unity): the driver calls its messages by name; coroutines and Invoke run on the driver's frames.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return EngineDriver.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			EngineDriver.AddInvoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineDriver.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			EngineDriver.CancelInvokes(this);
		}
	}
}
