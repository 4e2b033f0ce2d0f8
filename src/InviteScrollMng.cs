using UnityEngine;

// The invite list's grid (on its UIGrid, inside the popup's draggable panel): the rows it holds, and the friends'
// indices from the first row shown to past the last (PartyInvitePopup keeps them as the rows are recycled).
public class InviteScrollMng : MonoBehaviour
{
	public int firstIndex;
	public int lastIndex;

	// a new row from the prefab, named after it and its place in the list
	public GameObject AddPrefab(GameObject prefab)
	{
		GameObject row = NGUITools.AddChild(gameObject, prefab);
		row.name = prefab.name + (transform.childCount - 1);
		return row;
	}

	// the rows into the grid's cells
	public void ResetPosition()
	{
		GetComponent<UIGrid>().Reposition();
	}

	// the list scrolled back to its top
	public void InitDrawHeight()
	{
		UIDraggablePanel panel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		if (null != panel)
			panel.ResetPosition();
	}
}
