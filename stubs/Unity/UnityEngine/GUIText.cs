// Stand-in for UnityEngine.GUIText (not Unity): a screen text that keeps its string. Nothing is drawn.
namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		public string text = "";
	}
}
