/*
 * Shows the lines of one story entry one at a time, looked up by m_Index in
 * JuQing.Instance.m_JuQings. Raising m_bUpdate after changing m_Step makes the next Update rebuild
 * the panel. Once m_Step passes the last line, the panel destroys itself and fires JuQingManager's
 * next-event callback.
 */
using UnityEngine;

public class JuQingpanel : MonoBehaviour {

    public int m_Index = 0;
    public int m_Step = 0;
    public bool m_bUpdate = true;
	// Use this for initialization
	void Start () {
        
        
	}
	
	// Update is called once per frame
	void Update () {
        // Acts as a one-shot trigger, so the panel is rebuilt only once for each request.
        if (m_bUpdate)
        {
            CreateJuQing();
            m_bUpdate = false;
        }
	}

    public void CreateJuQing()
    {
        if(JuQing.Instance.m_JuQings.ContainsKey(m_Index))
        {
            
           string[] lines = JuQing.Instance.m_JuQings[m_Index];
           for (int i = 0; i < transform.childCount; i++)
           {
               Destroy(transform.GetChild(i).gameObject);
           }

           // Example: with three lines, m_Step values 0 to 2 each show a box, and m_Step 3 ends
           // the story.
           if (lines.Length > m_Step)
           {
               GameObject go = (GameObject)Instantiate(Resources.Load("JuQing/JuQingBox"));
               go.transform.parent = transform;
               go.transform.localPosition = new Vector3(0, 0, 0);
               go.transform.localScale = new Vector3(1, 1, 1);
               go.transform.FindChild("Message").GetComponent<UILabel>().text = lines[m_Step];

           }
           else
           {
               Destroy(gameObject);
               if(JuQingManager.Instance.JuQingNextEvent != null)
                  JuQingManager.Instance.JuQingNextEvent();
           }
        }
        else
        {
            Debug.LogError("剧情INDEX错误"+ m_Index);
            if (JuQingManager.Instance.JuQingNextEvent != null)
                JuQingManager.Instance.JuQingNextEvent();
        }
    }
}
