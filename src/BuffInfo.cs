using UnityEngine;

// 버프: 대상에 붙어 duration 초 동안 있다가 사라진다. 쉴드가 붙어 있는 동안 DamageInfo는 피해를 받지 않는다.
public class BuffInfo : MonoBehaviour
{
	public enum Buff_Type
	{
		RiskShield,		// 맞은 뒤 잠깐의 무적 (HitSafetyTime)
		ItemShield,		// 컨티뉴로 나온 기체의 쉴드
	}

	public Buff_Type type;
	public float duration;

	// 같은 버프가 이미 있으면 그것을, 없으면 새로 붙여서 준다 (duration은 부른 쪽이 정한다)
	public static BuffInfo AddBuff(GameObject target, Buff_Type type)
	{
		foreach(BuffInfo buff in target.GetComponents<BuffInfo>())
		{
			if(buff.type == type)
			{
				return buff;
			}
		}
		BuffInfo added = target.AddComponent<BuffInfo>();
		added.type = type;
		return added;
	}

	void Update()
	{
		duration -= Time.deltaTime;
		if(duration <= 0.0f)
		{
			Destroy(this);
		}
	}
}
