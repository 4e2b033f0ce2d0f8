// Stand-in for NGUI 2.x's UILabel: keeps its text, colour and its font's material. Nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
	string m_text = "";

	public Material material = new Material((Shader)null);

	public string text
	{
		get { return m_text; }
		set { m_text = value == null ? "" : value; }
	}
}
