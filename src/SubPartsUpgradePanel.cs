/*
 * Shows one upgrade row and a level progress bar for the player's current sub ship, and slides the
 * panel in or out. init runs once, from Start or from the first call of the setter or
 * CreateSubItem. It sets the progress title and records the hidden position. CreateSubItem fills
 * row UpgradePartsItem0 under Grid_PartsUpgrade, then sets the bar to the sub's upgrade level over
 * its maximum.
 */
using UnityEngine;

public class SubPartsUpgradePanel : MonoBehaviour
{	
	public UILabel Label_Title;
	public UISprite Sprite_TitleImg;
	public UILabel Label_ProgressBar;
	public UISlider ProgressBar;		
	public UILabel Label_ProgressTitle;		
	Vector3 StartPosition;
	bool IsVisible = false;
	bool _Init = false;
	
	public bool _IsVisible
	{
		get{ return this.IsVisible; }
		set{ 			
			init();
			// Setting the value it already has starts no tween; it only asks ClassUpgradePanel to
			// refresh its items.
			if(IsVisible == value){
				GetComponent<ClassUpgradePanel>().UpdateUpgradeItem();
				return;
			}
			IsVisible = value;
			
			GetComponent<ClassUpgradePanel>()._IsVisible = value;				
							
			Vector3 pos = StartPosition;
			
			// Visible slides to x = 0. Hidden returns to the position init recorded. Both moves
			// take 0.2 seconds.
			if(IsVisible) pos.x = 0.0f;
			TweenPosition.Begin(gameObject, 0.2f, pos).method = UITweener.Method.EaseOut;
		}
	}		
		
	// Use this for initialization
	void Start ()
	{		
		init();
	}
	
	void init()
	{
		if(_Init)	return;		
				
		Label_ProgressTitle.text = QGameDataMgr.Get.FindUIText( eUIText.MSG_UpgradeProgress ).Context;		
		
		StartPosition = this.gameObject.transform.localPosition;
		_Init = true;				
	}	
	
	public void CreateSubItem()
	{		
		init();			
		
		CreateNextLevelListItem();
		
		PlayerInfo playInfo = Global.PlayerInfo;
		if(playInfo != null)
		{
			SubShipInfo subInfo = playInfo.CurrentSub;
			if(subInfo != null)
			{			
				UpdateProgressBar(subInfo.UpgradeData.Level, subInfo.Detail.MaxUpgradeSub );				
			}
		}
	}
	
	/// <summary>
	/// Returns null only when there is no player or no row. Without a sub ship or upgrade entry it
	/// still returns the row, with its fields left unchanged.
	/// </summary>
	GameObject CreateNextLevelListItem()
	{		
		PlayerInfo playInfo = Global.PlayerInfo;
		if(playInfo == null)	return null;
					
		Transform grid = this.transform.FindChild("Grid_PartsUpgrade");
		Transform child = grid.FindChild("UpgradePartsItem0");
		if(null == child)	return null;
		ListItem_Upgrade gird = child.GetComponent<ListItem_Upgrade>();
				
		SubShipInfo subInfo = playInfo.CurrentSub;
		if(subInfo != null)
		{			
			gird._Index = subInfo.Idx;
			gird._ItemID = subInfo.Id;
			gird._UpgradeParts = ListItem_Upgrade.UI_UPGRADE_PARTS.eSub_Weapon;
			
			QDataUpGradeSub upSub = QGameDataMgr.Get.FindUpgradeSubData( subInfo.LevelId );
			if( upSub != null)
			{										
				gird._MaxLevel = subInfo.Detail.MaxUpgradeSub;
				gird._Level = upSub.Level;
				
				gird._Name = FindUIText(eUIText.MSG_FitSubText).Context;
				gird._Script = FindUIText(eUIText.MSG_FitWeaponToolTip).Context;
				gird._TextureName = "Weapon";
				QDataUpGradeSub upSub2 = QGameDataMgr.Get.FindUpgradeSubData( upSub.NextUpgrade );
				if(upSub2 != null)
				{
					gird._Core = upSub2.RequireCore;
					gird._NextLevel = upSub2.Level;
				}
			}
		}
		return child.gameObject;
	}	
	
	void UpdateProgressBar( int current, int max )
	{		
		Label_ProgressBar.text = string.Format("{0}/{1}", current.ToString(), max.ToString());
		// Example: level 3 of a maximum of 10 sets the slider to 0.3.
		ProgressBar.sliderValue = (float)current / (float)max;
	}
	
	QDataUIText FindUIText( eUIText type )
	{
		QDataUIText uiText = QGameDataMgr.Get.FindUIText(type);
		if(null == uiText)	Debug.LogError( "UIText find ");
		return uiText;
	}
}
