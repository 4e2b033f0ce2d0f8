using UnityEngine;

// 플레이어가 맞았을 때의 화면 효과: 켜지면 effectTime 동안 보이다가 스스로 꺼진다
public class ScreenEffect : MonoBehaviour
{
	public float effectTime = 0.3f;
	private float m_remainTime;

	public void OnEffect()
	{
		m_remainTime = effectTime;
	}

	void Update()
	{
		if(m_remainTime <= 0.0f)
		{
			return;
		}
		m_remainTime -= Time.deltaTime;
		if(m_remainTime <= 0.0f)
		{
			gameObject.SetActiveRecursively(false);
		}
	}
}
