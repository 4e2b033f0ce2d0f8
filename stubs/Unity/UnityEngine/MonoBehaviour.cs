// Stand-in for UnityEngine.MonoBehaviour (not Unity): the driver calls its messages by name; coroutines and Invoke run on the driver's frames.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_started;
		public bool useGUILayout = true;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return EngineDriver.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = EngineDriver.Call(this, methodName, value) as IEnumerator;
			if (routine == null)
				return null;
			return EngineDriver.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			EngineDriver.StopCoroutines(this, methodName);
		}

		public void StopAllCoroutines()
		{
			EngineDriver.StopCoroutines(this, null);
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
			EngineDriver.CancelInvoke(this, null);
		}

		public void CancelInvoke(string methodName)
		{
			EngineDriver.CancelInvoke(this, methodName);
		}

		public bool IsInvoking(string methodName)
		{
			return EngineDriver.IsInvoking(this, methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
