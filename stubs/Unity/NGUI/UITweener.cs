// Stand-in for NGUI 2.x's UITweener: the base of the tweens. Once begun it runs over duration seconds on the engine's
// frames (Time.deltaTime), samples its value through the easing method, and at the end calls onFinished and disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseOut,
		EaseInOut,
	}

	public delegate void OnFinished(UITweener tween);

	public Method method = Method.Linear;
	public float duration = 1f;
	public OnFinished onFinished;

	float m_factor;

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
			comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.m_factor = 0f;
		comp.onFinished = null;
		comp.enabled = true;
		return comp;
	}

	void Update()
	{
		// Plays once and forward only; NGUI's tweens can also loop, ping-pong or run backwards.
		m_factor += duration > 0f ? Time.deltaTime / duration : 1f;
		if (m_factor < 1f)
		{
			Sample(m_factor);
			return;
		}
		m_factor = 1f;
		Sample(1f);
		enabled = false;
		if (onFinished != null)
			onFinished(this);
	}

	protected void Sample(float factor)
	{
		float val = Mathf.Clamp01(factor);
		if (method == Method.EaseOut)
			val = Mathf.Sin(0.5f * Mathf.PI * val);
		else if (method == Method.EaseInOut)
			val = val - Mathf.Sin(val * Mathf.PI * 2f) / (Mathf.PI * 2f);
		OnUpdate(val);
	}

	// sets the tweened value at that point (0: from, 1: to)
	protected abstract void OnUpdate(float factor);
}
