/*
 * Shows the player's friendship points as a slider fill and as a formatted label; Start draws both
 * once, and UpdateControl can be called again to refresh them.
 */
using UnityEngine;

public class FriendShipScoreScript : MonoBehaviour {

	public UISlider				m_uidSlider		= null;
	public UILabel				m_labelText		= null;
	public GameObject			m_cardObj		= null;
	
	// Use this for initialization
	void Start () {

		UpdateControl();
	}

	public void UpdateControl()
	{
		UpdateSlider();
		UpdateLabel();
	}

	// Set Slider
	private void UpdateSlider()
	{
		if(m_uidSlider)
		{
			// The slider runs from 0 to 1, so a total of 45 points sets 0.45, and 100 points fills
			// it.
			m_uidSlider.sliderValue = Global.PlayerInfo.FriendInfo.FriendlyPoint / 100f;
		}
	}
	
	// Set Label
	private void UpdateLabel()
	{
        if(null == m_labelText)
        {
            return;
        }

        QDataUIText data = QGameDataMgr.Get.FindUIText(eUIText.MSG_FriendshipPoint);
        if(null == data)
        {
            return;
        }

        string text = string.Format(data.Context, Global.PlayerInfo.FriendInfo.FriendlyPoint);
        m_labelText.text = text;
	}
}
