// Stand-in for UnityEngine.Behaviour (not Unity): a component that can be enabled; OnEnable/OnDisable follow it.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value)
					return;
				bool live = m_awoken && m_gameObject != null && m_gameObject.activeInHierarchy;
				m_enabled = value;
				if (live)
					EngineDriver.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy; }
		}
	}
}
