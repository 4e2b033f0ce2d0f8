/*
 * A lazily created single instance. The first read of Get makes a new GameObject, adds this
 * component and calls Init. OnApplicationQuit clears the static reference.
 */
using UnityEngine;

public class QSystemInfoMgr : MonoBehaviour
{
    static QSystemInfoMgr m_instance = null;
    public static QSystemInfoMgr Get
    {
        get
        {
            if (null == m_instance)
            {
                // The instance exists only after Get is first read; a component placed in a scene
                // is not assigned here.
                m_instance = new GameObject("QSystemInfoManager").AddComponent<QSystemInfoMgr>();
                m_instance.Init();
            }
            return m_instance;
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnApplicationQuit()
    {
        m_instance = null;
    }

    void Init()
    {
    }
}
