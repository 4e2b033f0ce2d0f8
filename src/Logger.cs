/*
 * Shows recent debug messages on an on-screen panel. Log adds numbered entries to the Logger
 * tagged object and spawns the debugging panel under the root panel if none exists. Update redraws
 * every entry each frame, drops old ones and disables the panel once none remain.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("GameUtil/Logger")]
public class Logger : MonoBehaviour
{
	public float visibleTime = 1;

	private static GameObject debuggingPanel;
	
	private class LoggingData
	{
		public long index;
		public string text;
		public float time;
	}
	
	private UILabel scrollingText;

	private List<LoggingData> loggingList = new List<LoggingData>();

	long index;
	
	void Start()
	{
		scrollingText = GetComponentInChildren<UILabel>();
	}
	
	void Update()
	{
		if (loggingList.Count == 0)
		{
			gameObject.GetComponent<UIPanel>().enabled = false;
			return;
		}

		this.enabled = true;
		
		System.Text.StringBuilder strb = new System.Text.StringBuilder();
		
		foreach (LoggingData data in loggingList)
		{
			strb.AppendLine(string.Format("{0} {1}", data.index, data.text));
		}
		
		scrollingText.text = strb.ToString();

		// Filtering runs after drawing, so an entry shows while Time.time is below its log time
		// plus visibleTime. One logged at 10 with visibleTime 1 is gone from the first frame at
		// 11.
		loggingList = loggingList.FindAll(delegate(LoggingData data)
		{
			return (Time.time < data.time + visibleTime);
		});
	}

	public static void Log(string text)
	{
		GameObject go = GameObject.FindGameObjectWithTag("Logger");
		if (go == null)
		{
			go = Global.PrefabMgr.EnemySpawn(Global.PrefabMgr.preloader.DebuggingPanel.transform);
			go.transform.parent = GameObject.FindGameObjectWithTag("RootPanel").transform;
		}

		go.GetComponent<UIPanel>().enabled = true;
		Logger instance = go.GetComponentInChildren<Logger>();
		
		LoggingData data = new LoggingData();
		data.text = text;
		data.time = Time.time;
		// The pre-increment makes the first entry number 1, and each Logger instance keeps its own
		// counter.
		data.index = ++instance.index;
      
		instance.loggingList.Add(data);
	}
}
