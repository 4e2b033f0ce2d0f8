/*
 * On click, shows the lobby object named by nextPopupName when it is set and found, then hides
 * this object's parent, so one popup box leads to the next.
 */
using UnityEngine;

public class PopupMessageBoxContinueEvent : MonoBehaviour 
{
    public string nextPopupName;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnClick()
    {
        if(null != nextPopupName)
        {
            GameObject nextPopup = Global.UtilFunction.GetChild_AtLobby(nextPopupName);
            if(null != nextPopup)
            {
                NGUITools.SetActive(nextPopup, true);
            }
        }

        NGUITools.SetActive(transform.parent.gameObject, false);
    }
}
