// Stand-in for NGUI 2.x's UIDragPanelContents: put on a widget (with its collider) inside a draggable panel, it passes the
// touch's press and drag on to that panel (the one named, else the nearest above it).
using UnityEngine;

public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;

	void OnPress(bool pressed)
	{
		if (draggablePanel == null)
			draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		if (enabled && draggablePanel != null)
			draggablePanel.Press(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (enabled && draggablePanel != null)
			draggablePanel.Drag(delta);
	}
}
