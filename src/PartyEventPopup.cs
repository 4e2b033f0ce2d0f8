using UnityEngine;

public class PartyEventPopup : MonoBehaviour
{
	UILabel labelInfo;
	// Use this for initialization
	void Start ()
	{
		// Found by name anywhere in the lobby, not under this object. Its text is set only once.
		labelInfo = Global.UtilFunction.GetChild_AtLobby("Label_PartyEventInfo").GetComponent<UILabel>();
		QDataUIText message = Global.GameDataMgr.FindUIText(eUIText.MSG_FormationToolTip12);
		labelInfo.text = message.Context;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
