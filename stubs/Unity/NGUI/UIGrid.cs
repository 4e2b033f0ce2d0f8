// Stand-in for NGUI 2.x's UIGrid: Reposition lays the active children out in cells of cellWidth by cellHeight, left to
// right from the grid's origin and downwards, maxPerLine to a row (0: one row), by name when sorted, else in child order.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted;

	/// <summary>
	/// Always fills rows; NGUI's grid can also fill columns.
	/// </summary>
	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform t in transform)
		{
			if (t.gameObject.activeSelf)
				list.Add(t);
		}
		if (sorted)
			list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
