// Stand-in for UnityEngine.TextAsset (not Unity): a text file's name and contents.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		string m_text;
		byte[] m_bytes;

		public TextAsset(string name, string text, byte[] bytes)
		{
			this.name = name;
			m_text = text;
			m_bytes = bytes;
		}

		public string text
		{
			get { return m_text; }
		}
	}
}
