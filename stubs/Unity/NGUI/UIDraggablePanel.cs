// Stand-in for NGUI 2.x's UIDraggablePanel: a clipped panel whose contents the player drags. A drag moves the panel and
// its clip area the other way (the contents move under a fixed window), one drag unit a panel unit; when the press ends it
// keeps the contents in view and calls onDragFinished. Widgets have no size here: the contents' bounds are their positions.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	public delegate void OnDragFinished();

	public OnDragFinished onDragFinished;

	Vector3 m_startPosition;
	bool m_pressed;
	Vector3 m_momentum;

	// the way this press's drags went: their sum (NGUI damps it; its direction is the same)
	public Vector3 currentMomentum
	{
		get { return m_momentum; }
	}

	void Awake()
	{
		m_startPosition = transform.localPosition;
	}

	UIPanel panel
	{
		get { return GetComponent<UIPanel>(); }
	}

	// from UIDragPanelContents: the finger went down on (true) or left (false) a widget inside the panel
	public void Press(bool pressed)
	{
		if (!enabled || !gameObject.activeInHierarchy)
			return;
		m_pressed = pressed;
		if (pressed)
		{
			m_momentum = Vector3.zero;
			SpringPanel sp = GetComponent<SpringPanel>();
			if (sp != null)
				sp.enabled = false;
		}
		else
		{
			RestrictWithinBounds(false);
			if (onDragFinished != null)
				onDragFinished();
		}
	}

	// from UIDragPanelContents: the finger moved by delta while pressed
	public void Drag(Vector2 delta)
	{
		if (!enabled || !gameObject.activeInHierarchy || !m_pressed)
			return;
		m_momentum += new Vector3(delta.x, delta.y, 0f);
		// Both axes always follow delta here. NGUI scales the drag by the panel's scale, so an
		// axis whose scale is zero stays put.
		MoveRelative(new Vector3(delta.x, delta.y, 0f));
	}

	void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		Vector4 cr = panel.clipRange;
		cr.x -= relative.x;
		cr.y -= relative.y;
		panel.clipRange = cr;
	}

	// back to where the scene placed the panel, showing the start of the contents
	public void ResetPosition()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null)
			sp.enabled = false;
		MoveRelative(m_startPosition - transform.localPosition);
	}

	// moves the panel (at once, or springing there) so that the contents lie within the clip area as far as they can
	public bool RestrictWithinBounds(bool instant)
	{
		Vector3 min = Vector3.zero, max = Vector3.zero;
		bool any = false;
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
		{
			Vector3 p = transform.InverseTransformPoint(w.transform.position);
			min = any ? Vector3.Min(min, p) : p;
			max = any ? Vector3.Max(max, p) : p;
			any = true;
		}
		Vector4 cr = panel.clipRange;
		Vector3 constraint = new Vector3(Constrain(min.x, max.x, cr.x, cr.z), Constrain(min.y, max.y, cr.y, cr.w), 0f);
		if (constraint.magnitude <= 0.001f)
			return false;
		if (instant)
			MoveRelative(constraint);
		else
			SpringPanel.Begin(gameObject, transform.localPosition + constraint, 13f);
		return true;
	}

	// the shift that brings [min, max] inside the area of that centre and size (or the area inside it, when it is larger)
	static float Constrain(float min, float max, float centre, float size)
	{
		float areaMin = centre - size * 0.5f, areaMax = centre + size * 0.5f;
		float extra = (max - min) - size;
		if (extra > 0f)
		{
			areaMin -= extra;
			areaMax += extra;
		}
		float offset = 0f;
		if (min < areaMin)
			offset += areaMin - min;
		if (max > areaMax)
			offset -= max - areaMax;
		return offset;
	}
}
