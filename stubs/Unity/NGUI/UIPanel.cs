// Stand-in for NGUI 2.x's UIPanel: keeps its clip area (clipRange: centre x, y and size z, w, in the panel's own space)
// and the widgetsAreStatic flag. Nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
	public bool widgetsAreStatic;

	// NGUI rebuilds its draw calls here; the stand-in draws nothing, so there is nothing to rebuild
	public void Refresh()
	{
	}
}
