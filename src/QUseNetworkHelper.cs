using UnityEngine;

// This offline port answers its own requests: each is applied to the profile as the server would, saved as
// PlayerInfo.OnInit keeps it in PlayerPrefs, and the screen that asked is refreshed. A request that doesn't hold
// (an unknown ship, not enough money) changes nothing.
public class QUseNetworkHelper
{
	static QUseNetworkHelper m_instance = null;
	public static QUseNetworkHelper Get
	{
		get
		{
			if (null == m_instance)
				m_instance = new QUseNetworkHelper();
			return m_instance;
		}
	}

	public void SendUnlockMain(REQ_UNLOCK_MAIN req)
	{
		MainShipInfo ship = Global.PlayerInfo.Inventory.FindMainShip(req.flight_idx);
		if (null == ship || !ship.IsLocked || !Pay(ship.Detail.BuyType, ship.Detail.UnLockPrice))
			return;
		ship.IsLocked = false;
		SaveMainShip(ship);
		RefreshHangar();
	}

	public void SendUnlockSub(REQ_UNLOCK_SUB req)
	{
		SubShipInfo sub = Global.PlayerInfo.Inventory.FindSubShip(req.flight_idx);
		if (null == sub || !sub.IsLocked || !Pay(sub.Detail.BuyType, sub.Detail.Price))
			return;
		sub.IsLocked = false;
		SaveSubShip(sub);
		RefreshHangar();
	}

	public void SendUpgradeMain(REQ_UPGRADE_MAIN req)
	{
		MainShipInfo ship = Global.PlayerInfo.Inventory.FindMainShip(req.flight_idx);
		if (null == ship)
			return;
		switch ((ListItem_Upgrade.UI_UPGRADE_PARTS)req.upgrade_type)
		{
		case ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Weapon:
			QDataUpGradeWeapon weapon = QGameDataMgr.Get.FindUpgradeWeaponData(req.upgrade_id);
			if (null == weapon || ship.Weapon.Detail.NextUpgrade != req.upgrade_id || !Pay(BUY_TYPE.Core, weapon.RequireCore))
				return;
			ship.Weapon.Id = req.upgrade_id;
			break;
		case ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Ability:
			QDataUpGradeAbility ability = QGameDataMgr.Get.FindUpgradeAbilityData(req.upgrade_id);
			if (null == ability || ship.Ability.Detail.NextUpgrade != req.upgrade_id || !Pay(BUY_TYPE.Core, ability.RequireCore))
				return;
			ship.Ability.Id = req.upgrade_id;
			break;
		case ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Bomb:
			QDataUpGradeBomb bomb = QGameDataMgr.Get.FindUpgradeBombData(req.upgrade_id);
			if (null == bomb || ship.Bomb.Detail.NextUpgrade != req.upgrade_id || !Pay(BUY_TYPE.Core, bomb.RequireCore))
				return;
			ship.Bomb.Id = req.upgrade_id;
			break;
		default:
			return;
		}
		SaveMainShip(ship);
		HangarUIManager.Get.UpdateUI();
		HangarUIManager.Get.UpgradePanel.GetComponent<PartsUpgradePanel>().CreateMainItem();
	}

	public void SendUpgradeSub(REQ_UPGRADE_SUB req)
	{
		SubShipInfo sub = Global.PlayerInfo.Inventory.FindSubShip(req.flight_idx);
		if (null == sub)
			return;
		QDataUpGradeSub next = QGameDataMgr.Get.FindUpgradeSubData(req.upgrade_id);
		if (null == next || sub.UpgradeData.NextUpgrade != req.upgrade_id || !Pay(BUY_TYPE.Core, next.RequireCore))
			return;
		sub.LevelId = req.upgrade_id;
		SaveSubShip(sub);
		HangarUIManager.Get.UpdateUI();
		HangarUIManager.Get.SubUpgradePanel.GetComponent<SubPartsUpgradePanel>().CreateSubItem();
	}

	public void SendChangeMain(REQ_CHANGE_MAIN req)
	{
		PlayerInfo info = Global.PlayerInfo;
		MainShipInfo ship = info.Inventory.FindMainShip(req.flight_idx);
		if (null == ship || !ship.IsMaxLevel)
			return;
		int index = System.Array.IndexOf(ship.Detail.StepUpPlane, req.change_id);
		MainShipInfo target = info.Inventory.FindMainShipByDataId(req.change_id);
		if (index < 0 || null == target || !target.IsLocked || !Pay(BUY_TYPE.Core, ship.Detail.StepUpPrice[index]))
			return;
		target.IsLocked = false;
		SaveMainShip(target);
		info.CurrentMainShip = target;
		PlayerPrefs.SetString("mainShipIdx", target.Idx.ToString());
		RefreshHangar();
		HangarUIManager.Get.UpgradePanel.GetComponent<ClassUpgradePanel>().UpdateUpgradeItem();
	}

	public void SendChangeSub(REQ_CHANGE_SUB req)
	{
		PlayerInfo info = Global.PlayerInfo;
		SubShipInfo sub = info.Inventory.FindSubShip(req.flight_idx);
		if (null == sub || !sub.IsMaxLevel || sub.Detail.StepUpSub != req.change_id)
			return;
		SubShipInfo target = info.Inventory.FindSubShipByDataId(req.change_id);
		if (null == target || !target.IsLocked || !Pay(BUY_TYPE.Core, sub.Detail.StepUpPrice))
			return;
		target.IsLocked = false;
		SaveSubShip(target);
		info.CurrentSub = target;
		PlayerPrefs.SetString("subShipIdx", target.Idx.ToString());
		RefreshHangar();
		HangarUIManager.Get.SubUpgradePanel.GetComponent<ClassUpgradePanel>().UpdateUpgradeItem();
	}

	// the price in core or crystal; false when there isn't enough or the ship isn't sold
	bool Pay(BUY_TYPE buyType, int price)
	{
		PlayerInfo info = Global.PlayerInfo;
		if (buyType == BUY_TYPE.Core && info.Core >= price)
		{
			info.Core -= price;
			return true;
		}
		if (buyType == BUY_TYPE.Crystal && info.Crystal >= price)
		{
			info.Crystal -= price;
			return true;
		}
		return false;
	}

	// under OnInit's keys: ship Idx n is "MainShipInfo" + (n - 1)
	void SaveMainShip(MainShipInfo ship)
	{
		proShipInfo info = new proShipInfo();
		info.Idx = ship.Idx;
		info.Id = ship.Id;
		info.IsLocked = ship.IsLocked;
		info.WeaponId = ship.Weapon.Id;
		info.AbilityId = ship.Ability.Id;
		info.BombId = ship.Bomb.Id;
		PlayerPrefs.SetString("MainShipInfo" + (ship.Idx - 1), ProtoManager.Instance.BytesToString(ProtoManager.Instance.ToBytes(info)));
	}

	void SaveSubShip(SubShipInfo sub)
	{
		proSubShipInfo info = new proSubShipInfo();
		info.Idx = sub.Idx;
		info.Id = sub.Id;
		info.LevelId = sub.LevelId;
		info.IsLocked = sub.IsLocked;
		PlayerPrefs.SetString("SubShipInfo" + (sub.Idx - 1), ProtoManager.Instance.BytesToString(ProtoManager.Instance.ToBytes(info)));
	}

	// the lists again and what they show
	void RefreshHangar()
	{
		HangarUIManager hangar = HangarUIManager.Get;
		hangar._ViewType = hangar._ViewType;
	}
}
