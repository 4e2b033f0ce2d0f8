/*
 * Reads the story text on first Instance access and groups lines by the step number before the
 * first comma, keeping file order within each step.
 */
using System.Collections.Generic;
using UnityEngine;

// The story lines of each guided step, from Resources/JuQing/JuQing: one line a text, "step,text".
public class JuQing
{
	static JuQing m_instance = null;
	public static JuQing Instance
	{
		get
		{
			if (null == m_instance)
				m_instance = new JuQing();
			return m_instance;
		}
	}

	public Dictionary<int, string[]> m_JuQings = new Dictionary<int, string[]>();

	JuQing()
	{
		TextAsset asset = (TextAsset)Resources.Load("JuQing/JuQing");
		Dictionary<int, List<string>> lines = new Dictionary<int, List<string>>();
		foreach (string line in asset.text.Split('\n'))
		{
			int comma = line.IndexOf(',');
			// Lines with no comma or a leading comma, such as an empty last line, are skipped.
			if (comma <= 0)
				continue;
			int step = int.Parse(line.Substring(0, comma));
			if (!lines.ContainsKey(step))
				lines[step] = new List<string>();
			// Text after the first comma is kept whole: "3,a,b" adds "a,b" to step 3.
			lines[step].Add(line.Substring(comma + 1));
		}
		foreach (KeyValuePair<int, List<string>> pair in lines)
			m_JuQings[pair.Key] = pair.Value.ToArray();
	}
}
