// Stand-in for NGUI 2.x's TweenScale: scales the object from its local scale to a target over a duration.
using UnityEngine;

public class TweenScale : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localScale = from * (1f - factor) + to * factor;
	}

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = UITweener.Begin<TweenScale>(go, duration);
		comp.from = go.transform.localScale;
		comp.to = scale;
		if (duration <= 0f)
		{
			comp.Sample(1f);
			comp.enabled = false;
		}
		return comp;
	}
}
