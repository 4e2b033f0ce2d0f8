// Stand-in for NGUI 2.x's UIInput: an input field. Typed characters (OnInput) are added up to maxChars (0: no limit),
// a backspace ('\b') erases the last one;
// its text shows on its label (its own, else the first below it).
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public int maxChars;

	string m_text = "";

	public string text
	{
		get { return m_text; }
		set
		{
			m_text = value == null ? "" : value;
			if (label == null)
				label = GetComponentInChildren<UILabel>();
			if (label != null)
				label.text = m_text;
		}
	}

	void OnInput(string input)
	{
		string s = m_text;
		foreach (char c in input)
		{
			if (c == '\b')
				s = s.Length > 0 ? s.Substring(0, s.Length - 1) : s;
			else if (maxChars <= 0 || s.Length < maxChars)
				s += c;
		}
		text = s;
	}
}
