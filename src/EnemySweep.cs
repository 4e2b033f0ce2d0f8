using System.Collections.Generic;

// 편대 전멸 보너스의 대상: 편대(SpawnID) 중 하나라도 격추되지 않고 사라지면 그 편대는 빠진다.
[System.Serializable]
public class EnemySweep
{
	private List<int> m_excluded = new List<int>();

	public void DeleteEnemySweepItem(int SpawnID)
	{
		if(!m_excluded.Contains(SpawnID))
		{
			m_excluded.Add(SpawnID);
		}
	}
}
