/*
 * Registering ties the path to BuildGameDataContainer. The builder creates one GameObject, puts a
 * QGameDataMgr on it, and fills each of its TextAsset fields through Table, one table name per
 * field. The two appear arrays are filled in loops from numbered table names.
 */
using UnityEngine;

// The prefab QGameDataMgr.Get loads: the container whose TextAssets are the tables under Resources/GameData.
public static partial class Scenes
{
	static partial void RegisterGameData()
	{
		EngineDriver.RegisterPrefab("GameData/QGameDataContainer", BuildGameDataContainer);
	}

	static GameObject BuildGameDataContainer()
	{
		GameObject go = new GameObject("QGameDataContainer");
		QGameDataMgr mgr = go.AddComponent<QGameDataMgr>();

		mgr.m_assetBossAbility = Table("BossAbility");
		mgr.m_assetBossSkill = Table("BossSkill");
		mgr.m_assetBossPartsAbility = Table("BossPartsAbility");

		mgr.m_assetEnemyAbility = Table("EnemyAbility");

		mgr.m_assetEnemyAppear = Table("EnemyAppear");
		// The array has five slots, but the loop starts at 1, so slot 0 stays null. EnemyAppear1
		// to EnemyAppear4 go to slots 1 to 4; for example, i = 3 loads "EnemyAppear3" into slot 3.
		mgr.m_assetEnemyAppearLeveling = new TextAsset[5];
		for (int i = 1; i < 5; i++)
			mgr.m_assetEnemyAppearLeveling[i] = Table("EnemyAppear" + i);
		mgr.m_assetBossAppear = Table("BossAppear");
		mgr.m_assetStreamAppear = Table("StreamAppear");
		// Here the suffix matches the index, 0 to 3, so HyperAppear0 lands in slot 0 and no slot
		// is left empty.
		mgr.m_assetHyperAppear = new TextAsset[4];
		for (int i = 0; i < 4; i++)
			mgr.m_assetHyperAppear[i] = Table("HyperAppear" + i);
		mgr.m_assetTutorial2Appear = Table("Tutorial2Appear");
		mgr.m_assetTutorial3Appear = Table("Tutorial3Appear");

		mgr.m_assetLootItem = Table("LootItem");
		mgr.m_assetLootZem = Table("LootZem");
		mgr.m_assetInGameItem = Table("InGameItem");
		mgr.m_assetStoreItem = Table("StoreItem");

		mgr.m_assetPlaneAbility = Table("PlaneAbility");
		mgr.m_assetUpgradeWeapon = Table("UpgradeWeapon");
		mgr.m_assetUpgradeAbility = Table("UpgradeAbility");
		mgr.m_assetUpgradeBomb = Table("UpgradeBomb");
		mgr.m_assetWeaponAddShot = Table("WeaponAddShot");

		mgr.m_assetSubAbility = Table("SubAbility");
		mgr.m_assetUpgradeSub = Table("UpgradeSub");

		mgr.m_assetStore = Table("Store");
		mgr.m_assetGiftBox = Table("GiftBox");
		mgr.m_assetLegionAI = Table("LegionAI");

		mgr.m_assetAchievement = Table("Achievement");
		mgr.m_assetFriendList = Table("FriendList");

		mgr.m_assetUItext = Table("UIText");
		mgr.m_assetSNSMessage = Table("SNSMessage");
		mgr.m_assetMessage = Table("Message");
		mgr.m_assetSysMessage = Table("SysMessage");
		mgr.m_assetInAppBilling = Table("InAppBilling");
		mgr.m_assetTodayMission = Table("TodayMission");
		mgr.m_asssetHelpTip = Table("HelpTip");
		return go;
	}

	static TextAsset Table(string name)
	{
		// Resources.Load returns null when nothing is at the path, and the cast lets null through.
		// An asset that exists but is not a TextAsset makes the cast throw InvalidCastException.
		return (TextAsset)Resources.Load("GameData/" + name);
	}
}
