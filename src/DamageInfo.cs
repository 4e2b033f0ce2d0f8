using UnityEngine;

// 피해 정보: 때리는 쪽은 damage를, 맞는 쪽은 hp를 가진다. 맞으면 OnDamaged, hp가 0이 되면 OnHitDestroy를 보낸다.
// Imotal이거나 쉴드 버프(BuffInfo)가 붙어 있으면 피해를 받지 않는다. 플레이어의 hp는 기체 프리팹의 값이다.
public class DamageInfo : MonoBehaviour
{
	public class DamageResult
	{
		public GameObject attacker;
	}

	public int damage = 1;
	public int hp = 1;
	public bool Imotal;
	public float BPChargeRate = 1.0f;

	private int m_maxHp;
	private int m_currentHp;

	void Start()
	{
		OnSpawned();
	}

	// 에너미는 능력치 테이블의 HP로 시작한다
	void OnSpawned()
	{
		EnemyInfo info = GetComponent<EnemyInfo>();
		m_maxHp = (info != null && info.EnemyAbility != null) ? info.EnemyAbility.HP : hp;
		m_currentHp = m_maxHp;
	}

	public float HpPercentage
	{
		get { return m_maxHp > 0 ? m_currentHp * 100.0f / m_maxHp : 0.0f; }
	}

	public int CurrentHp
	{
		get { return m_currentHp; }
	}

	public void OnDamage(DamageInfo attacker)
	{
		if(Imotal || m_currentHp <= 0 || null != GetComponent<BuffInfo>())
		{
			return;
		}

		m_currentHp = Mathf.Max(m_currentHp - attacker.damage, 0);

		DamageResult result = new DamageResult();
		result.attacker = attacker.gameObject;
		gameObject.SendMessage("OnDamaged", result, SendMessageOptions.DontRequireReceiver);

		if(m_currentHp <= 0)
		{
			gameObject.SendMessage("OnHitDestroy", SendMessageOptions.DontRequireReceiver);
		}
	}
}
