using UnityEngine;

// 스폰될 때 받은 에너미 능력치 (EnemyAbility 테이블의 행)
public class EnemyInfo : MonoBehaviour
{
	public QDataEnemyAbility EnemyAbility;
}
