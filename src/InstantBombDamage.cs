using UnityEngine;
using System.Collections.Generic;

// 폭탄의 피해: 닿아 있는 에너미마다 한 번씩 자기 DamageInfo를 준다. Clear하면 (다음 틱) 다시 한 번씩.
public class InstantBombDamage : MonoBehaviour
{
	private List<GameObject> m_damaged = new List<GameObject>();

	public void Clear()
	{
		m_damaged.Clear();
	}

	void OnTriggerEnter(Collider other)
	{
		Damage(other);
	}

	void OnTriggerStay(Collider other)
	{
		Damage(other);
	}

	void Damage(Collider other)
	{
		if(!other.gameObject.CompareTag("Enemy") || m_damaged.Contains(other.gameObject))
		{
			return;
		}
		m_damaged.Add(other.gameObject);
		other.GetComponent<DamageInfo>().OnDamage(GetComponent<DamageInfo>());
	}
}
