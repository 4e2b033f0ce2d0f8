/*
 * Drives a fixed list of eight mission objects through a single index, m_current. Start runs the
 * first mission's Action. Update ticks the current mission and moves on when it reports IsEnd. The
 * four event methods forward to whichever mission is current. Get is set in Awake, so callers see
 * null before then.
 */
using UnityEngine;

// TutorialGameScene의 진행: 미션을 차례대로 돌린다. 에너미 격추, 아이템 획득, 리스크샷, 폭탄 사용을 지금 미션에 알려준다.
// 마지막 미션이 끝나면 튜토리얼을 마친 것으로 저장하고 로비로 간다.
public class TutorialMgr : MonoBehaviour
{
	private static TutorialMgr m_instance = null;
	public static TutorialMgr Get
	{
		get { return m_instance; }
	}

	private TutorialMissionBase[] m_missions =
	{
		new TutorialMission_Start(),
		new TutorialMission_BasicControl(),
		new TutorialMission_EnemyDestroy(),
		new TutorialMission_PowerUpItem(),
		new TutorialMission_BossEnemy(),
		new TutorialMission_RiskShot(),
		new TutorialMission_UseBoom(),
		new TutorialMission_End(),
	};
	private int m_current = 0;

	void Awake()
	{
		m_instance = this;
	}

	void Start()
	{
		m_missions[m_current].Action();
	}

	void Update()
	{
		// Once the index has passed the last mission Update returns early, so the save and the
		// scene load below happen only once.
		if(m_current >= m_missions.Length)
		{
			return;
		}

		m_missions[m_current].Update();

		// ++m_current runs only when IsEnd is true. With 8 missions, ending index 7 makes it 8:
		// the first test fails, the else branch matches and the lobby loads in the same frame.
		if(m_missions[m_current].IsEnd && ++m_current < m_missions.Length)
		{
			m_missions[m_current].Action();
		}
		else if(m_current == m_missions.Length)
		{
			PlayerPrefs.SetString("TutorialDone", "true");
			Application.LoadLevel("RenewalLobbyScene");
		}
	}

	public void OnEnemyDestroy()
	{
		// Events arriving after the last mission are dropped rather than indexing past the array.
		if(m_current < m_missions.Length)
			m_missions[m_current].OnEnemyDestroy();
	}

	public void OnGetItem()
	{
		if(m_current < m_missions.Length)
			m_missions[m_current].OnGetItem();
	}

	public void OnBeginRiskShot()
	{
		if(m_current < m_missions.Length)
			m_missions[m_current].OnBeginRiskShot();
	}

	public void OnUseBoom()
	{
		if(m_current < m_missions.Length)
			m_missions[m_current].OnUseBoom();
	}
}
