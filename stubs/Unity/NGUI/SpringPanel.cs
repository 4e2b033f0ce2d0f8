// Stand-in for NGUI 2.x's SpringPanel: eases a panel's position to target on the engine's frames, moving its clip area
// the other way so the window stays put while the contents move; it stops (disables itself) once there.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	float m_threshold;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null)
			sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		if (!sp.enabled)
		{
			sp.m_threshold = 0f;
			sp.enabled = true;
		}
		return sp;
	}

	void Update()
	{
		Transform t = transform;
		if (m_threshold == 0f)
			m_threshold = (target - t.localPosition).magnitude * 0.005f;
		// the share of the way covered this frame: a 0.1% step per strength unit and millisecond
		float factor = 1f - Mathf.Pow(1f - 0.001f * strength, Mathf.RoundToInt(Time.deltaTime * 1000f));
		Vector3 before = t.localPosition;
		Vector3 after = Vector3.Lerp(before, target, factor);
		bool arrived = m_threshold >= (after - target).magnitude;
		if (arrived)
			after = target;
		t.localPosition = after;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
		{
			Vector4 cr = panel.clipRange;
			cr.x -= after.x - before.x;
			cr.y -= after.y - before.y;
			panel.clipRange = cr;
		}
		if (arrived)
			enabled = false;
	}
}
