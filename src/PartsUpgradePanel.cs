/*
 * Fills three upgrade rows (weapon, bomb and ability) for the player's current main ship, shows a
 * combined level progress bar, and slides the panel in or out. init runs once, lazily, from either
 * the visibility setter or CreateMainItem. It sets the progress title, maps each part type to its
 * row child under Grid_PartsUpgrade, and records the starting local position. CreateMainItem then
 * fills each row through CreateNextLevelListItem and shows the summed part levels against the
 * summed maxima. Visibility changes are passed on to the ClassUpgradePanel on the same object.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartsUpgradePanel : MonoBehaviour
{	
	public UILabel Label_Title;
	public UISprite Sprite_TitleImg;
	public UILabel Label_ProgressBar;
	public UISlider ProgressBar;		
	public UILabel Label_ProgressTitle;		
	Vector3 StartPosition;
	bool IsVisible = false;
	bool _Init = false;
	/// <summary>
	/// Filled only by init. A second Add with the same key would throw, so the _Init guard must
	/// stay.
	/// </summary>
	Dictionary< ListItem_Upgrade.UI_UPGRADE_PARTS, GameObject> GirdDic = new Dictionary< ListItem_Upgrade.UI_UPGRADE_PARTS, GameObject>();
		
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
			// take 0.2 seconds with ease-out.
			if(IsVisible) pos.x = 0.0f;
			TweenPosition.Begin(gameObject, 0.2f, pos).method = UITweener.Method.EaseOut;
		}
	}		
	
	// Use this for initialization
	void Start ()
	{		
	}
	
	void init()
	{
		if(_Init)	return;		
				
		Label_ProgressTitle.text = QGameDataMgr.Get.FindUIText( eUIText.MSG_UpgradeProgress ).Context;		
		
		Transform grid = this.transform.FindChild("Grid_PartsUpgrade");		
		GirdDic.Add(ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Weapon, grid.FindChild("UpgradePartsItem0").gameObject);
		GirdDic.Add(ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Bomb, grid.FindChild("UpgradePartsItem1").gameObject);
		GirdDic.Add(ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Ability, grid.FindChild("UpgradePartsItem2").gameObject);
		
		// Recorded only on the first init, so this is the hidden position from then on; later
		// tweens to x = 0 do not overwrite it.
		StartPosition = this.gameObject.transform.localPosition;
		_Init = true;				
	}	
	
	public void CreateMainItem()
	{				
		PlayerInfo playInfo = Global.PlayerInfo;
		if(playInfo == null)	return;
		
		init();
				
		CreateNextLevelListItem(ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Weapon);
		CreateNextLevelListItem(ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Bomb);
		CreateNextLevelListItem(ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Ability);
		
		MainShipInfo mainShipInfo = playInfo.CurrentMainShip;
		if(mainShipInfo != null)
		{			
			// Example: part levels 2, 3 and 1 against maxima of 5 each show 6/15 on the bar.
			int currLevel = mainShipInfo.Ability.Detail.PartsLevel + mainShipInfo.Bomb.Detail.PartsLevel + mainShipInfo.Weapon.Detail.PartsLevel;
			int maxLevel = mainShipInfo.Detail.MaxUpgradeAbility + mainShipInfo.Detail.MaxUpgradeBomb + mainShipInfo.Detail.MaxUpgradeWeapon;
			
			UpdateProgressBar(currLevel, maxLevel);			
		}
	}
	
	/// <summary>
	/// Writes the current ship's data for one part type into its mapped row and returns the row's
	/// GameObject. It returns null when the player, row, ship or upgrade entry is missing, and
	/// fields already written before that point stay set.
	/// </summary>
	GameObject CreateNextLevelListItem( ListItem_Upgrade.UI_UPGRADE_PARTS partsType )
	{		
		PlayerInfo playInfo = Global.PlayerInfo;
		if(playInfo == null)	return null;
		
		ListItem_Upgrade gird = null;
		
		if(GirdDic.ContainsKey(partsType))
		{
			gird = GirdDic[partsType].GetComponent<ListItem_Upgrade>();
		}		
		
		if(null == gird)	return null;
				
		MainShipInfo mainShip = playInfo.CurrentMainShip;
		if(mainShip == null)	return null;
		
		gird._Index = mainShip.Idx;
		gird._ItemID = mainShip.Id;
		gird._UpgradeParts = partsType;		
		
		switch(partsType)
		{
		case ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Weapon:
			QDataUpGradeWeapon upWeapon = QGameDataMgr.Get.FindUpgradeWeaponData( mainShip.Weapon.Id );
			if(upWeapon == null)	return null;
			
			gird._MaxLevel = mainShip.Detail.MaxUpgradeWeapon;
			gird._Level = upWeapon.PartsLevel;
			
			gird._Name = FindUIText(eUIText.MSG_FitWeaponText).Context;
			gird._Script = FindUIText(eUIText.MSG_FitWeaponToolTip).Context;
			gird._TextureName = "Weapon";			
			
			QDataUpGradeWeapon upWeapon2 = QGameDataMgr.Get.FindUpgradeWeaponData( upWeapon.NextUpgrade );
			// Next level and core cost are set only when a next upgrade entry exists; for the
			// weapon, the part level must also be below the ship's maximum. When skipped, the row
			// keeps its earlier _NextLevel and _Core values.
			if(upWeapon2 != null && mainShip.Detail.MaxUpgradeWeapon > mainShip.Weapon.Detail.PartsLevel )
			{
				gird._NextLevel = upWeapon2.PartsLevel;
				gird._Core = upWeapon2.RequireCore;
			}
			break;
		case ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Bomb:
			QDataUpGradeBomb upBomb = QGameDataMgr.Get.FindUpgradeBombData( mainShip.Bomb.Id );
			if(upBomb == null)	return null;
			
			gird._MaxLevel = mainShip.Detail.MaxUpgradeBomb;
			gird._Level = upBomb.PartsLevel;
			gird._Name = FindUIText(eUIText.MSG_FitBombText).Context;
			gird._Script = FindUIText(eUIText.MSG_FitBomToolTip).Context;		
			gird._TextureName = "Bomb";			
			QDataUpGradeBomb upBomb2 = QGameDataMgr.Get.FindUpgradeBombData( upBomb.NextUpgrade );
			if(upBomb2 != null)
			{
				gird._Core = upBomb2.RequireCore;
				gird._NextLevel = upBomb2.PartsLevel;
			}
			break;
		case ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Ability:
			QDataUpGradeAbility upAbility = QGameDataMgr.Get.FindUpgradeAbilityData( mainShip.Ability.Id );
			if(upAbility == null)	return null;
			
			gird._MaxLevel = mainShip.Detail.MaxUpgradeAbility;
			gird._Level = upAbility.PartsLevel;
			gird._Name = FindUIText(eUIText.MSG_FitAbilltyText).Context;
			gird._Script = FindUIText(eUIText.MSG_FitAbilltyToolTip).Context;		
			gird._TextureName = "Ability";
			QDataUpGradeAbility upAbility2 = QGameDataMgr.Get.FindUpgradeAbilityData( upAbility.NextUpgrade );
			if(upAbility2 != null)
			{
				gird._Core = upAbility2.RequireCore;
				gird._NextLevel = upAbility2.PartsLevel;
			}			
			break;
		}
		return gird.gameObject;
	}	
	
	void UpdateProgressBar( int current, int max )
	{		
		if(null != Label_ProgressBar)
		{
			Label_ProgressBar.text = string.Format("{0}/{1}", current.ToString(), max.ToString());
			// The slider takes the fraction current/max, so 6 of 15 gives 0.4.
			ProgressBar.sliderValue = (float)current / (float)max;
		}
	}
	
	/// <summary>
	/// Logs an error when the entry is missing but still returns null, and callers read .Context
	/// straight from the result.
	/// </summary>
	QDataUIText FindUIText( eUIText type )
	{
		QDataUIText uiText = QGameDataMgr.Get.FindUIText(type);
		if(null == uiText)	Debug.LogError( "UIText find ");
		return uiText;
	}
}
