// Stand-in for UnityEngine.ScriptableObject (not Unity): a data object outside the scene.
namespace UnityEngine
{
	public class ScriptableObject : Object
	{
	}
}
