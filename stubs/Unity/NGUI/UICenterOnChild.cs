// Stand-in for NGUI 2.x's UICenterOnChild: on a grid inside a draggable panel, Recenter picks the child nearest the centre
// of the panel's clip area as centeredObject and springs the panel to bring it to that centre. It recenters when enabled
// and when a drag of the panel ends (it takes the panel's onDragFinished, ahead of handlers added later).
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;

	UIDraggablePanel m_drag;
	GameObject m_centeredObject;

	public GameObject centeredObject
	{
		get { return m_centeredObject; }
	}

	void OnEnable()
	{
		Recenter();
	}

	void OnDragFinished()
	{
		if (enabled)
			Recenter();
	}

	public void Recenter()
	{
		if (m_drag == null)
		{
			m_drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
			if (m_drag == null)
			{
				Debug.LogWarning(GetType() + " requires a UIDraggablePanel above it (" + name + ")");
				return;
			}
			m_drag.onDragFinished = OnDragFinished;
		}
		UIPanel panel = m_drag.GetComponent<UIPanel>();
		Transform dt = panel.transform;
		Vector4 clip = panel.clipRange;
		Vector3 center = dt.TransformPoint(new Vector3(clip.x, clip.y, 0f));

		float min = float.MaxValue;
		Transform closest = null;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeSelf)
				continue;
			float sqrDist = (t.position - center).sqrMagnitude;
			if (sqrDist < min)
			{
				min = sqrDist;
				closest = t;
			}
		}
		if (closest == null)
		{
			m_centeredObject = null;
			return;
		}
		m_centeredObject = closest.gameObject;
		Vector3 offset = dt.InverseTransformPoint(closest.position) - dt.InverseTransformPoint(center);
		// NGUI also zeroes the axes the panel's scale blocks; here x and y always move.
		offset.z = 0f;
		SpringPanel.Begin(m_drag.gameObject, dt.localPosition - offset, springStrength);
	}
}
