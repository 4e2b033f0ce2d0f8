/*
 * Plays one Resources clip at a time on a single AudioSource; Get finds a QSoundMgr in the scene
 * or creates one on a new GameObject.
 */
using UnityEngine;

public class QSoundMgr : MonoBehaviour
{
	static QSoundMgr m_instance = null;
	public static QSoundMgr Get
	{
		get
		{
			if (null == m_instance)
			{
				m_instance = (QSoundMgr)FindObjectOfType(typeof(QSoundMgr));
				if (null == m_instance)
				{
					GameObject go = new GameObject("QSoundMgr");
					m_instance = (QSoundMgr)go.AddComponent(typeof(QSoundMgr));
				}
			}
			return m_instance;
		}
	}

	// loads the clip from Resources and plays it on this object's AudioSource
	public void Play(string path, bool loop = false)
	{
		AudioSource source = GetComponent<AudioSource>();
		if (null == source)
			source = gameObject.AddComponent<AudioSource>();
		// A new clip replaces whatever was playing; an unknown path leaves the clip null.
		source.clip = Resources.Load(path) as AudioClip;
		source.loop = loop;
		source.Play();
	}
}
