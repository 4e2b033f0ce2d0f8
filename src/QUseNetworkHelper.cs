using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

// This offline port answers its own requests: each is applied to the profile as the server would, saved as
// PlayerInfo.OnInit keeps it in PlayerPrefs, and the screen that asked is refreshed. A request that doesn't hold
// (an unknown or unowned ship, not enough money) changes nothing.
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
		if (null == ship || ship.IsLocked)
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
		HangarUIManager.Get.UpdateUpgradePanel();
	}

	public void SendUpgradeSub(REQ_UPGRADE_SUB req)
	{
		SubShipInfo sub = Global.PlayerInfo.Inventory.FindSubShip(req.flight_idx);
		if (null == sub || sub.IsLocked)
			return;
		QDataUpGradeSub next = QGameDataMgr.Get.FindUpgradeSubData(req.upgrade_id);
		if (null == next || sub.UpgradeData.NextUpgrade != req.upgrade_id || !Pay(BUY_TYPE.Core, next.RequireCore))
			return;
		sub.LevelId = req.upgrade_id;
		SaveSubShip(sub);
		HangarUIManager.Get.UpdateUI();
		HangarUIManager.Get.UpdateUpgradePanel();
	}

	public void SendChangeMain(REQ_CHANGE_MAIN req)
	{
		PlayerInfo info = Global.PlayerInfo;
		MainShipInfo ship = info.Inventory.FindMainShip(req.flight_idx);
		if (null == ship || ship.IsLocked || !ship.IsMaxLevel)
			return;
		int index = Array.IndexOf(ship.Detail.StepUpPlane, req.change_id);
		MainShipInfo target = info.Inventory.FindMainShipByDataId(req.change_id);
		if (index < 0 || null == target || !target.IsLocked || !Pay(BUY_TYPE.Core, ship.Detail.StepUpPrice[index]))
			return;
		target.IsLocked = false;
		SaveMainShip(target);
		RefreshHangar();
		HangarUIManager.Get.UpgradePanel.GetComponent<ClassUpgradePanel>().UpdateUpgradeItem();
	}

	public void SendChangeSub(REQ_CHANGE_SUB req)
	{
		PlayerInfo info = Global.PlayerInfo;
		SubShipInfo sub = info.Inventory.FindSubShip(req.flight_idx);
		if (null == sub || sub.IsLocked || !sub.IsMaxLevel || sub.Detail.StepUpSub != req.change_id)
			return;
		SubShipInfo target = info.Inventory.FindSubShipByDataId(req.change_id);
		if (null == target || !target.IsLocked || !Pay(BUY_TYPE.Core, sub.Detail.StepUpPrice))
			return;
		target.IsLocked = false;
		SaveSubShip(target);
		RefreshHangar();
		HangarUIManager.Get.SubUpgradePanel.GetComponent<ClassUpgradePanel>().UpdateUpgradeItem();
	}

	// the party: info settles a battle past its end time (a win adds to the wins and the streak, a loss ends the streak)
	public void SendGroupInfo(REQ_GROUP_INFO req)
	{
		GroupData data = Global.GroupInfo.groupData;
		if (null != data && data.IsBattle() && data.myEndTime <= DateTime.Now)
		{
			data.WinScore += data.IsWin() ? 1 : 0;
			data.KeepWin = data.IsWin() ? data.KeepWin + 1 : 0;
			data.EnemyName = "";
			data.Applied = false;
			SaveGroup();
		}
		RefreshParty();
	}

	// a new party led by the player
	public void SendGroupCreate(REQ_GROUP_CREATE req)
	{
		if (null != Global.GroupInfo.groupData || string.IsNullOrEmpty(req.groupname))
			return;
		GroupData data = new GroupData();
		data.Name = req.groupname;
		data.Comment = req.comment;
		data.Members.Add(req.userid);
		data.MemberScores.Add(0);
		Global.GroupInfo.groupData = data;
		Global.PlayerInfo.GroupID = DateTime.Now.Ticks.ToString();
		SaveGroup();
		RefreshParty();
	}

	// the invited friend (one of the player's friends) joins while there is room
	public void SendGroupInvite(REQ_GROUP_INVITE req)
	{
		GroupData data = Global.GroupInfo.groupData;
		if (null == data || data.IsMax() || data.IsPartyMember(req.friendid) || null == Global.PlayerInfo.GetFriendData(req.friendid))
			return;
		data.Members.Add(req.friendid);
		data.MemberScores.Add(0);
		SaveGroup();
		RefreshParty();
	}

	public void SendGroupComment(REQ_GROUP_COMMENT req)
	{
		GroupData data = Global.GroupInfo.groupData;
		if (null == data)
			return;
		data.Comment = req.comment;
		SaveGroup();
		PartyPanel panel = (PartyPanel)GameObject.FindObjectOfType(typeof(PartyPanel));
		if (null != panel)
			panel.UpdateComment();
	}

	public void SendGroupLeave(REQ_GROUP_LEAVE req)
	{
		EndGroup();
	}

	public void SendGroupDestroy(REQ_GROUP_DESTROY req)
	{
		EndGroup();
	}

	// a full party applies for a battle; with no other party here, a LegionAI party takes it on at once and the battle
	// runs until the rival's last battle time (seconds) has passed
	public void SendGroupRequest(REQ_GROUP_REQUEST req)
	{
		GroupData data = Global.GroupInfo.groupData;
		if (null == data || !data.IsMax() || data.Applied)
			return;
		List<object> rivals = new List<object>(QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.eLegionAI).Values);
		QDataLegionAI rival = (QDataLegionAI)rivals[Random.Range(0, rivals.Count)];
		data.Applied = true;
		data.EnemyName = rival.AI_Name;
		data.myEndTime = DateTime.Now.AddSeconds(rival.BattleTime[rival.BattleTime.Length - 1]);
		SaveGroup();
		RefreshParty();
	}

	// no photo is downloaded here: the friend's photo is the blank none-image
	public void LoadFriendPhoto(FriendData friend)
	{
		friend.KakaoImage = KakaoManager.Get.GetKakaoNoneImage();
		friend.bDownloadImage = true;
	}

	void EndGroup()
	{
		Global.GroupInfo.groupData = null;
		Global.PlayerInfo.GroupID = "";
		SaveGroup();
		RefreshParty();
	}

	// under "GroupID" (which the login passes on) and "GroupData" (which it reads back)
	void SaveGroup()
	{
		GroupData data = Global.GroupInfo.groupData;
		PlayerPrefs.SetString("GroupID", Global.PlayerInfo.GroupID);
		PlayerPrefs.SetString("GroupData", null == data ? "" : ProtoManager.Instance.BytesToString(ProtoManager.Instance.ToBytes(data)));
	}

	// the party tab, where it shows, and the hangar's battle alarm
	void RefreshParty()
	{
		PartyPanel panel = (PartyPanel)GameObject.FindObjectOfType(typeof(PartyPanel));
		if (null != panel)
			panel.UpdatePartyState();
		HangarUIManager.Get.UpdatePartyBattle();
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
