/*
 * Drives the class-upgrade button: _Type swaps the sprite on the UIButton's tween target, and
 * _Enable copies its flag onto UIButton.isEnabled. Start pushes the initial true value so the
 * button starts enabled. A click closes both upgrade panels through HangarUIManager, and _isBling
 * is only stored.
 */
using UnityEngine;

public class Event_ClassUpgrade : MonoBehaviour {

	public enum ButtonType
	{
		eMainUp = 0,
		eSubUp = 1,
	}
	private ButtonType Type;
	private bool isBling;
	private bool Enable = true;
	public ButtonType _Type
	{
		get{return Type;}
		set{
			Type = value;
			UIButton myButton = gameObject.GetComponent<UIButton>();
			UISprite mySprite = myButton.tweenTarget.GetComponent<UISprite>();
			switch(Type)
			{
			case ButtonType.eMainUp:
				mySprite.spriteName = "FIT_BTN_CHANGE";
				break;
			case ButtonType.eSubUp:
				mySprite.spriteName = "FIT_BTN_REMODEL";
				break;
			}
		}
	}  
	public bool _Enable
	{
		get{return Enable;}
		set
		{
			Enable = value;
			UIButton myButton = gameObject.GetComponent<UIButton>();
			myButton.isEnabled =  value;
		}
	}
	public bool _isBling
	{
		get{return isBling;}
		set{isBling = value;}
	}
	void Start () {
		_Enable = Enable;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		HangarUIManager.Get.MainUpgradePanelOnOff(false);
		HangarUIManager.Get.SubUpgradePanelOnOff(false);
	}
}
