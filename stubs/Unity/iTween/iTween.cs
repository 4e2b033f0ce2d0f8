// Stand-in for iTween: MoveTo and RotateTo add an iTween to the object that, after its delay, moves (local or world
// position) or rotates it (Euler angles, the short way round) to the target over its time (or at its speed) on the
// engine's frames, eased ("linear", "easeInOutQuad", else iTween's default easeOutExpo), then sends oncomplete to oncompletetarget (else the object) and
// removes itself. A new tween of the same kind on an object replaces the running one, unless
// it is the same as the running one (iTween's guard for tweens started every frame). Argument names ignore case.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string m_type;
	Hashtable m_args;
	float m_time;
	float m_delay;
	bool m_isLocal;
	Vector3 m_from;
	Vector3 m_to;
	float m_elapsed;
	bool m_running;
	bool m_stopped;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		Hashtable args = new Hashtable();
		args["rotation"] = rotation;
		args["time"] = time;
		Launch(target, "rotate", args);
	}

	static void Launch(GameObject target, string type, Hashtable args)
	{
		Hashtable clean = new Hashtable();
		foreach (DictionaryEntry e in args)
			clean[e.Key.ToString().ToLowerInvariant()] = e.Value;
		foreach (iTween running in target.GetComponents<iTween>())
		{
			if (running.m_type == type && !running.m_stopped)
			{
				if (running.m_running && Same(running.m_args, clean))
					return;
				running.m_stopped = true;
				Destroy(running);
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.m_type = type;
		tween.m_args = clean;
		tween.m_time = clean.Contains("time") ? System.Convert.ToSingle(clean["time"]) : 1f;
		tween.m_delay = clean.Contains("delay") ? System.Convert.ToSingle(clean["delay"]) : 0f;
		tween.m_isLocal = clean.Contains("islocal") && (bool)clean["islocal"];
	}

	// the same arguments: iTween lets the running tween go on (a tween started again every frame)
	static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count)
			return false;
		foreach (DictionaryEntry e in b)
		{
			if (!a.Contains(e.Key) || !Equals(a[e.Key], e.Value))
				return false;
		}
		return true;
	}

	void Update()
	{
		if (m_args == null || m_stopped)
			return;
		m_elapsed += Time.deltaTime;
		if (!m_running)
		{
			if (m_elapsed < m_delay)
				return;
			m_elapsed -= m_delay;
			m_running = true;
			if (m_type == "move")
			{
				m_from = m_isLocal ? transform.localPosition : transform.position;
				m_to = (Vector3)m_args["position"];
				if (m_args.Contains("speed"))
					m_time = (m_to - m_from).magnitude / System.Convert.ToSingle(m_args["speed"]);
			}
			else
			{
				m_from = m_isLocal ? transform.localEulerAngles : transform.eulerAngles;
				Vector3 to = (Vector3)m_args["rotation"];
				m_to = new Vector3(m_from.x + DeltaAngle(m_from.x, to.x), m_from.y + DeltaAngle(m_from.y, to.y), m_from.z + DeltaAngle(m_from.z, to.z));
			}
		}
		float percentage = m_time > 0f ? Mathf.Clamp01(m_elapsed / m_time) : 1f;
		Apply(Ease(percentage));
		if (percentage < 1f)
			return;
		m_stopped = true;
		Destroy(this);
		if (m_args.Contains("oncomplete"))
		{
			GameObject target = m_args.Contains("oncompletetarget") ? (GameObject)m_args["oncompletetarget"] : gameObject;
			target.SendMessage((string)m_args["oncomplete"], m_args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		}
	}

	void Apply(float t)
	{
		Vector3 value = m_from + (m_to - m_from) * t;
		if (m_type == "move")
		{
			if (m_isLocal)
				transform.localPosition = value;
			else
				transform.position = value;
		}
		else
		{
			if (m_isLocal)
				transform.localEulerAngles = value;
			else
				transform.eulerAngles = value;
		}
	}

	float Ease(float t)
	{
		string easeType = m_args.Contains("easetype") ? m_args["easetype"].ToString() : "easeOutExpo";
		if (easeType == "linear")
			return t;
		if (easeType == "easeInOutQuad")
			return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
		return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
	}

	// the signed difference from one angle to another, the short way round (-180 to 180)
	static float DeltaAngle(float from, float to)
	{
		float d = Mathf.Repeat(to - from, 360f);
		return d > 180f ? d - 360f : d;
	}
}
