/*
 * Get creates its own GameObject the first time it is read. The manager keeps a list of pending
 * keys.
 */
using System.Collections.Generic;
using UnityEngine;

// 통신 대기 표시: 기다리는 요청이 하나라도 있으면 보인다
public class WaitNetworkMgr : MonoBehaviour
{
	static WaitNetworkMgr m_instance = null;
	public static WaitNetworkMgr Get
	{
		get
		{
			if (null == m_instance)
			{
				GameObject go = new GameObject("WaitNetworkMgr");
				m_instance = (WaitNetworkMgr)go.AddComponent(typeof(WaitNetworkMgr));
			}
			return m_instance;
		}
	}

	List<string> m_Keys = new List<string>();

	public void Show(string key)
	{
		// Duplicates are kept, so a key shown twice needs two Hide calls; List.Remove drops only
		// the first match and ignores unknown keys.
		m_Keys.Add(key);
	}

	public void Hide(string key)
	{
		m_Keys.Remove(key);
	}
}
