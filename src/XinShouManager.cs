using UnityEngine;

// The guided steps (新手): the step reached is kept in PlayerPrefs; a new player starts at step 3, the first this tree holds.
public class XinShouManager : MonoBehaviour
{
	static XinShouManager m_instance = null;
	public static XinShouManager Instance
	{
		get
		{
			if (null == m_instance)
			{
				m_instance = (XinShouManager)FindObjectOfType(typeof(XinShouManager));
				if (null == m_instance)
				{
					GameObject go = new GameObject("XinShouManager");
					m_instance = (XinShouManager)go.AddComponent(typeof(XinShouManager));
				}
			}
			return m_instance;
		}
	}

	public int Step;

	void Awake()
	{
		Step = PlayerPrefs.GetInt("XinShouStep", 3);
	}

	void SaveStep()
	{
		PlayerPrefs.SetInt("XinShouStep", Step);
	}

	public void OnStep4()
	{
		SaveStep();
	}

	public void OnStep5()
	{
		SaveStep();
	}

	public void OnStep6()
	{
		SaveStep();
	}

	public void OnStep7()
	{
		SaveStep();
	}

	public void OnStep11()
	{
		SaveStep();
	}
}
