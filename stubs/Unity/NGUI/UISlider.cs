// Stand-in for NGUI 2.x's UISlider: a gauge that keeps its value (0 to 1).
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float m_value = 1f;

	public float sliderValue
	{
		get { return m_value; }
		set { m_value = Mathf.Clamp01(value); }
	}
}
