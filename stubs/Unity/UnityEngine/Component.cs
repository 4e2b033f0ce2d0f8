// Stand-in for UnityEngine.Component (not Unity): a part of a GameObject, with the shortcuts the scripts call.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;
		internal bool m_awoken;

		public GameObject gameObject
		{
			get { return m_gameObject; }
		}

		public Transform transform
		{
			get { return m_gameObject == null ? null : m_gameObject.transform; }
		}

		public override string name
		{
			get { return m_gameObject == null ? base.name : m_gameObject.name; }
			set
			{
				if (m_gameObject != null)
					m_gameObject.name = value;
			}
		}

		public string tag
		{
			get { return m_gameObject.tag; }
			set { m_gameObject.tag = value; }
		}
		public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return m_gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return m_gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
		public Collider collider { get { return m_gameObject.collider; } }
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver,
	}
}
