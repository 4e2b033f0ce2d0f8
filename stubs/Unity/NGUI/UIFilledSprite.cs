// Stand-in for NGUI 2.x's UIFilledSprite: a sprite shown filled to a fraction (0 to 1).
using UnityEngine;

public class UIFilledSprite : UISprite
{
	float m_fillAmount = 1f;

	public float fillAmount
	{
		get { return m_fillAmount; }
		set { m_fillAmount = Mathf.Clamp01(value); }
	}
}
