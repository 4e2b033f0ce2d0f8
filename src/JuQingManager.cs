using UnityEngine;

// The story (剧情) of a guided step: a JuQingpanel shows its lines, then JuQingNextEvent runs.
public class JuQingManager
{
	static JuQingManager m_instance = null;
	public static JuQingManager Instance
	{
		get
		{
			if (null == m_instance)
				m_instance = new JuQingManager();
			return m_instance;
		}
	}

	public delegate void JuQingNextEventHandler();
	public JuQingNextEventHandler JuQingNextEvent;

	public void SetJuQing(int step, JuQingNextEventHandler nextEvent)
	{
		JuQingNextEvent = nextEvent;

		GameObject go = new GameObject("JuQingpanel");
		GameObject parent = GameObject.FindWithTag("CommonPanel");
		if (null != parent)
			go.transform.parent = parent.transform;
		JuQingpanel panel = go.AddComponent<JuQingpanel>();
		panel.m_Index = step;
	}
}
