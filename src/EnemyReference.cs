using UnityEngine;

// WorldBound.enemies의 원소: 살아 있는 에너미를 가리킨다. 에너미가 파괴되면 Target은 null이다.
public class EnemyReference
{
	private GameObject m_target;

	public EnemyReference(GameObject target)
	{
		m_target = target;
	}

	public GameObject Target
	{
		get { return m_target; }
	}
}
