// Stand-in for UnityEngine.TextAsset (not Unity): a text file's name and contents.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		string m_text;

		public TextAsset(string name, string text)
		{
			this.name = name;
			m_text = text;
		}

		public string text
		{
			get { return m_text; }
		}
	}
}
