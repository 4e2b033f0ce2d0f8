/*
 * Keeps one spawn cursor, a row index and an elapsed-time counter, shared by both tutorial tables.
 * Switching tables resets the cursor. Get returns the instance stored in Awake, so it is null
 * until the component has woken in the scene.
 */
using UnityEngine;

// 튜토리얼의 에너미 스폰: 미션이 매 프레임 부르면 Tutorial2Appear / Tutorial3Appear 테이블의 행을 SpawnTime/100 초마다
// SpawnEnemyMgr로 차례대로 스폰한다 (끝나면 1행부터 다시).
public class SpawnTutorialMgr : MonoBehaviour
{
	private static SpawnTutorialMgr m_instance = null;
	public static SpawnTutorialMgr Get
	{
		get { return m_instance; }
	}

	private int m_tutorialNum;
	private int m_spawnIndex;
	private float m_spawnTime;

	void Awake()
	{
		m_instance = this;
	}

	public void SpawnTutorialAppear2()
	{
		SpawnTutorialAppear(2);
	}

	public void SpawnTutorialAppear3()
	{
		SpawnTutorialAppear(3);
	}

	void SpawnTutorialAppear(int tutorialNum)
	{
		// A tutorial number different from last call's resets the row to 1 and the timer;
		// m_tutorialNum starts at 0, so the first call with 2 or 3 always resets.
		if(m_tutorialNum != tutorialNum)
		{
			m_tutorialNum = tutorialNum;
			m_spawnIndex = 1;
			m_spawnTime = 0.0f;
		}

		QDataEnemyAppear appearData = QGameDataMgr.Get.FindTutorialAppearData(m_spawnIndex, tutorialNum);
		// Past the last row the index returns to 1 without spawning, so the next call starts the
		// table over; this frame's time is not added.
		if(null == appearData)
		{
			m_spawnIndex = 1;
			return;
		}

		m_spawnTime += Time.deltaTime;
		// SpawnTime counts hundredths of a second: 150 waits 1.5 s after the previous spawn. The
		// timer restarts at zero instead of keeping the overshoot, so each gap can stretch by up
		// to a frame.
		if(m_spawnTime >= appearData.SpawnTime / 100.0f)
		{
			Global.SpawnMgr.SpawnEnemy(appearData);
			m_spawnIndex++;
			m_spawnTime = 0.0f;
		}
	}
}
