using UnityEngine;

public class KakaoManager
{
	static KakaoManager m_instance = null;
	public static KakaoManager Get
	{
		get
		{
			if (null == m_instance)
				m_instance = new KakaoManager();
			return m_instance;
		}
	}

	Texture2D m_noneImage;

	// the photo of a friend without one: the art is missing, so a blank texture
	public Texture2D GetKakaoNoneImage()
	{
		if (m_noneImage == null)
			m_noneImage = new Texture2D(64, 64);
		return m_noneImage;
	}
}
