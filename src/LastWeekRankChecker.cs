/*
 * On the player's first login of the week, adds the last-week panel prefab under the object tagged
 * CommonPanel and moves it forward on z.
 */
using UnityEngine;

public class LastWeekRankChecker : MonoBehaviour {

    public GameObject LastWeekPanel;

	void Start () {
	
		if(Global.PlayerInfo.FirstLoginInWeek)
		{
			GameObject parentPanel = GameObject.FindWithTag("CommonPanel");
			
			if(null != parentPanel)
			{
				GameObject newPanel = NGUITools.AddChild(parentPanel, LastWeekPanel);
				newPanel.transform.localPosition = new Vector3(0.5f, 0.5f, -300.0f);
			}
		}
	}
}
