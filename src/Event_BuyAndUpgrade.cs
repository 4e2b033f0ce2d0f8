/*
 * Holds the hangar's buy/upgrade state and maps it onto two NGUI buttons. Setting _ButtonType
 * stores the value and reapplies it at once, and OnEnable reapplies it too. The Buy button is
 * enabled only for Type_Buy and the Upgrade button only for Type_Upgrade, so either Disable value
 * leaves both buttons disabled.
 */
using UnityEngine;

public class Event_BuyAndUpgrade : MonoBehaviour {

	public enum BuyAndUpgrade
	{
		Type_Buy = 0,
		Type_BuyDisable,
		Type_Upgrade,
		Type_UpgradeDisable,
	}

	public GameObject PanelMainButton_Buy;
	public GameObject PanelMainButton_Upgrade;
	private BuyAndUpgrade ButtonType;
	public UILabel nameLabel;
	public BuyAndUpgrade _ButtonType{
		get{return ButtonType;}
		set{ButtonType = value;
			BackgroundChange();
		}
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	#region MyCallback

	void BackgroundChange()
	{
		if(PanelMainButton_Buy != null)
		{
			UIButton myUI_ButtonBuy = PanelMainButton_Buy.GetComponent<UIButton>();
			if(ButtonType == BuyAndUpgrade.Type_Buy)
			{
				myUI_ButtonBuy.isEnabled = true;
			}
			else
			{
				myUI_ButtonBuy.isEnabled = false;
			}
		}
		
		if(PanelMainButton_Upgrade != null)
		{
			UIButton myUI_ButtonUp = PanelMainButton_Upgrade.GetComponent<UIButton>();
			if(ButtonType == BuyAndUpgrade.Type_Upgrade)
			{
				myUI_ButtonUp.isEnabled = true;
			}
			else
			{
				myUI_ButtonUp.isEnabled = false;
			}
		}
	}

	private void OnEnable()
	{
		BackgroundChange();
	}
	#endregion
}
