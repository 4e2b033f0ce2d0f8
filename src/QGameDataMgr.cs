/*
 * Holds one CSV TextAsset per game data table, parses each into a QGameDataTable keyed by
 * GAME_DATA_TYPE, and answers lookups for the rest of the game. The static Get property loads the
 * container prefab from Resources on first access and calls Init, which builds every table. Each
 * QGameDataTable then calls back into CreateTable once per CSV row, so that the row's cells become
 * a typed record. Lookups either fetch a row directly by its integer key through FindData, or scan
 * a whole table's values for the first record whose fields match.
 */
using UnityEngine;
using System.Collections;

public class QGameDataMgr : MonoBehaviour
{
	/// <summary>
	/// Shared by every caller through Get. It is null until the first successful Get and again
	/// after OnApplicationQuit.
	/// </summary>
	private static QGameDataMgr m_instance = null;
	public static QGameDataMgr Get
	{
		get
		{
			if(null == m_instance)
			{
				// The component is taken from the loaded prefab asset itself, so the inspector
				// fields below come from that asset.
				GameObject goRes = (GameObject)Resources.Load("GameData/QGameDataContainer");
				// If the resource is missing, m_instance stays null and Get returns null. Every
				// later access tries the load again.
				if(null != goRes)
				{
					m_instance = goRes.GetComponent<QGameDataMgr>();
					// Init runs before the instance is returned, so callers of Get always see
					// filled tables. Init runs only on this first load.
					m_instance.Init();

					DontDestroyOnLoad(goRes);
				}
			}

			return m_instance;
		}
	}

	public void OnApplicationQuit()
	{
		// Clearing the static makes the next Get load the prefab and rebuild all tables from
		// scratch.
		m_instance = null;
	}
	
	/// <summary>
	/// These asset fields are filled in the inspector. A field left empty still gets a table in
	/// Init, but that table stays empty, so its lookups return null.
	/// </summary>
	public TextAsset	m_assetBossAbility;
	public TextAsset	m_assetBossSkill;
	public TextAsset	m_assetBossPartsAbility;
	
	public TextAsset	m_assetEnemyAbility;
	
	public TextAsset	m_assetEnemyAppear;
	/// <summary>
	/// Init reads elements 1 to 4 and never reads element 0, so this array needs at least five
	/// entries or Init throws IndexOutOfRangeException.
	/// </summary>
	public TextAsset[]	m_assetEnemyAppearLeveling;
	public TextAsset	m_assetBossAppear;
	public TextAsset	m_assetStreamAppear;
	/// <summary>
	/// Init reads elements 0 to 3, so this array needs at least four entries.
	/// </summary>
	public TextAsset[]	m_assetHyperAppear;
	public TextAsset	m_assetTutorial2Appear;
	public TextAsset    m_assetTutorial3Appear;
		
	public TextAsset	m_assetLootItem;
	public TextAsset	m_assetLootZem;
	public TextAsset	m_assetInGameItem;
	public TextAsset	m_assetStoreItem;
	
	public TextAsset	m_assetPlaneAbility;
	public TextAsset	m_assetUpgradeWeapon;
	public TextAsset	m_assetUpgradeAbility;
	public TextAsset	m_assetUpgradeBomb;
	public TextAsset	m_assetWeaponAddShot;
	
	public TextAsset	m_assetSubAbility;
	public TextAsset	m_assetUpgradeSub;
	
	public TextAsset	m_assetStore;
	public TextAsset	m_assetGiftBox;
	public TextAsset	m_assetLegionAI;
	
	public TextAsset	m_assetAchievement;
	public TextAsset	m_assetFriendList;

	public TextAsset	m_assetUItext;
	public TextAsset	m_assetSNSMessage;
	public TextAsset	m_assetMessage;
	public TextAsset	m_assetSysMessage;
	public TextAsset	m_assetInAppBilling;
	public TextAsset	m_assetTodayMission;
	public TextAsset	m_asssetHelpTip;
	
	public ScriptableObject m_scrip;
	
	/// <summary>
	/// Maps each GAME_DATA_TYPE to its QGameDataTable. It is filled only by Init, and the lookups
	/// below assume every queried type was registered there.
	/// </summary>
	System.Collections.Hashtable	m_tableGameData = new System.Collections.Hashtable();
	
	/// <summary>
	/// Call at most once per instance: Hashtable.Add throws ArgumentException on a key that already
	/// exists, so a second Init fails at its first AddTable.
	/// </summary>
	public void Init()
	{
		AddTable(GAME_DATA_TYPE.eBossAbility, m_assetBossAbility);
		AddTable(GAME_DATA_TYPE.eBossSkill, m_assetBossSkill);
		AddTable(GAME_DATA_TYPE.eBossPartsAbility, m_assetBossPartsAbility);
		
		AddTable(GAME_DATA_TYPE.eEnemyAbility, m_assetEnemyAbility);
		AddTable(GAME_DATA_TYPE.eEnemyAppear, m_assetEnemyAppear);
		// The leveling tables map onto eEnemyAppear1 to eEnemyAppear4 by array index, while
		// eEnemyAppear comes from the separate m_assetEnemyAppear field.
		AddTable(GAME_DATA_TYPE.eEnemyAppear1, m_assetEnemyAppearLeveling[1]);
		AddTable(GAME_DATA_TYPE.eEnemyAppear2, m_assetEnemyAppearLeveling[2]);
		AddTable(GAME_DATA_TYPE.eEnemyAppear3, m_assetEnemyAppearLeveling[3]);
		AddTable(GAME_DATA_TYPE.eEnemyAppear4, m_assetEnemyAppearLeveling[4]);
		
		AddTable(GAME_DATA_TYPE.eHyperAppear0, m_assetHyperAppear[0]);
		AddTable(GAME_DATA_TYPE.eHyperAppear1, m_assetHyperAppear[1]);
		AddTable(GAME_DATA_TYPE.eHyperAppear2, m_assetHyperAppear[2]);
		AddTable(GAME_DATA_TYPE.eHyperAppear3, m_assetHyperAppear[3]);
		
		AddTable(GAME_DATA_TYPE.eBossAppear, m_assetBossAppear);
		AddTable(GAME_DATA_TYPE.eStreamAppear, m_assetStreamAppear);
		AddTable(GAME_DATA_TYPE.eTutorial2Appear, m_assetTutorial2Appear);
		AddTable(GAME_DATA_TYPE.eTutorial3Appear, m_assetTutorial3Appear);
		
		AddTable(GAME_DATA_TYPE.eLootItem, m_assetLootItem);
		AddTable(GAME_DATA_TYPE.eLootZem, m_assetLootZem);
		AddTable(GAME_DATA_TYPE.eInGameItem, m_assetInGameItem);
		AddTable(GAME_DATA_TYPE.eStoreItem, m_assetStoreItem);

		AddTable(GAME_DATA_TYPE.ePlaneAbility, m_assetPlaneAbility);
		AddTable(GAME_DATA_TYPE.eUpgradeWeapon, m_assetUpgradeWeapon);
		AddTable(GAME_DATA_TYPE.eUpgradeAbility, m_assetUpgradeAbility);
		AddTable(GAME_DATA_TYPE.eUpgradeBomb, m_assetUpgradeBomb);
		AddTable(GAME_DATA_TYPE.eWeaponAddShot, m_assetWeaponAddShot);
		
		AddTable(GAME_DATA_TYPE.eSubAbility, m_assetSubAbility);
		AddTable(GAME_DATA_TYPE.eUpgradeSub, m_assetUpgradeSub);

		AddTable(GAME_DATA_TYPE.eStore, m_assetStore);
		AddTable(GAME_DATA_TYPE.eGiftBox, m_assetGiftBox);
		AddTable(GAME_DATA_TYPE.eLegionAI, m_assetLegionAI);
		
		AddTable(GAME_DATA_TYPE.eAchievement, m_assetAchievement);
		AddTable(GAME_DATA_TYPE.eFriendList, m_assetFriendList);

		AddTable( GAME_DATA_TYPE.eUItext, m_assetUItext );
		AddTable( GAME_DATA_TYPE.eSNSMessage, m_assetSNSMessage );
		AddTable( GAME_DATA_TYPE.eMessage, m_assetMessage );
		AddTable( GAME_DATA_TYPE.eSysMessage, m_assetSysMessage );
		AddTable( GAME_DATA_TYPE.eInAppBilling, m_assetInAppBilling );
		AddTable( GAME_DATA_TYPE.eTodayMission, m_assetTodayMission );
		
		AddTable( GAME_DATA_TYPE.eHelperTip, m_asssetHelpTip );
	}
	
	/// <summary>
	/// Parsing happens inside the QGameDataTable constructor, which ignores Load's result. A null
	/// or malformed asset still registers a table, holding whatever rows parsed before the failure.
	/// </summary>
	void AddTable(GAME_DATA_TYPE eType, TextAsset assetText)
	{
		m_tableGameData.Add(eType, new QGameDataTable(eType, assetText));
	}
	
	/// <summary>
	/// Called by QGameDataTable.Load for every data row. It picks the record class for the table
	/// type and passes the table along, so the record can find cells by column name.
	/// </summary>
	public static object CreateTable(GAME_DATA_TYPE eType, QGameDataTable dataTable, System.Collections.ArrayList arrayData)
	{
		switch(eType)
		{
		case GAME_DATA_TYPE.eBossAbility: return QDataBossAbility.Create(dataTable, arrayData);
		case GAME_DATA_TYPE.eBossSkill: return QDataBossSkill.Create(dataTable, arrayData);
		case GAME_DATA_TYPE.eBossPartsAbility: return QDataBossPartsAbility.Create(dataTable, arrayData);
			
		case GAME_DATA_TYPE.eEnemyAbility: return QDataEnemyAbility.Create(dataTable, arrayData);
		// All of these tables share the QDataEnemyAppear row layout, so one record class parses
		// them all.
		case GAME_DATA_TYPE.eEnemyAppear:
		case GAME_DATA_TYPE.eEnemyAppear1:
		case GAME_DATA_TYPE.eEnemyAppear2:
		case GAME_DATA_TYPE.eEnemyAppear3:
		case GAME_DATA_TYPE.eEnemyAppear4:
		case GAME_DATA_TYPE.eTutorial2Appear:
		case GAME_DATA_TYPE.eTutorial3Appear:
			return QDataEnemyAppear.Create(dataTable, arrayData);

		case GAME_DATA_TYPE.eBossAppear: return QDataBossApper.Create(dataTable, arrayData);
			
		// The stream table and the four hyper tables all share the QDataStreamAppear layout.
		case GAME_DATA_TYPE.eStreamAppear:
		case GAME_DATA_TYPE.eHyperAppear0:
		case GAME_DATA_TYPE.eHyperAppear1:
		case GAME_DATA_TYPE.eHyperAppear2:
		case GAME_DATA_TYPE.eHyperAppear3:
		{
			return QDataStreamAppear.Create(dataTable, arrayData);
		}
		
		case GAME_DATA_TYPE.eLootItem: return QDataLootItem.Create(dataTable, arrayData);
		case GAME_DATA_TYPE.eLootZem: return QDataLootZem.Create(dataTable, arrayData);
		case GAME_DATA_TYPE.eInGameItem: return QDataInGameItem.Create(dataTable, arrayData);
		case GAME_DATA_TYPE.eStoreItem: return QDataStoreItem.Create(dataTable, arrayData);
		
		case GAME_DATA_TYPE.ePlaneAbility: return QDataPlaneAbility.Create(dataTable, arrayData);
		case GAME_DATA_TYPE.eUpgradeWeapon: return QDataUpGradeWeapon.Create(dataTable, arrayData);
		case GAME_DATA_TYPE.eWeaponAddShot: return QDataWeaponAddShot.Create(dataTable, arrayData);
		case GAME_DATA_TYPE.eUpgradeAbility: return QDataUpGradeAbility.Create(dataTable, arrayData);
		case GAME_DATA_TYPE.eUpgradeBomb: return QDataUpGradeBomb.Create(dataTable, arrayData);
		
		case GAME_DATA_TYPE.eSubAbility:  return QDataSubAbility.Create(dataTable, arrayData);
		case GAME_DATA_TYPE.eUpgradeSub: return QDataUpGradeSub.Create(dataTable, arrayData);
		
		case GAME_DATA_TYPE.eStore: return QDataStore.Create(dataTable, arrayData);
		case GAME_DATA_TYPE.eGiftBox: return QDataGiftBox.Create(dataTable, arrayData);
		case GAME_DATA_TYPE.eLegionAI: return QDataLegionAI.Create(dataTable, arrayData);
			
		case GAME_DATA_TYPE.eAchievement: return QDataAchievement.Create(dataTable, arrayData);
		case GAME_DATA_TYPE.eFriendList: return QDataFriendList.Create(dataTable, arrayData);
		
		case GAME_DATA_TYPE.eUItext:	return QDataUIText.Create( dataTable, arrayData );
		case GAME_DATA_TYPE.eSNSMessage:	return QDataSNSMessage.Create( dataTable, arrayData );
		case GAME_DATA_TYPE.eMessage:	return QDataMessage.Create( dataTable, arrayData );
		case GAME_DATA_TYPE.eSysMessage:	return QDataSysMessage.Create( dataTable, arrayData );
		case GAME_DATA_TYPE.eInAppBilling:	return QDataBilling.Create( dataTable, arrayData );
		case GAME_DATA_TYPE.eTodayMission:	return QDataTodayMission.Create( dataTable, arrayData );
		case GAME_DATA_TYPE.eHelperTip:	return QDataHelpTip.Create( dataTable, arrayData );
		}
		
		// For a type not listed above, null is returned, and Load stores that null as the row's
		// value under its key.
		return null;
	}
	
	/// <summary>
	/// Returns the live dictionary, so changes made by callers affect later lookups. For a type
	/// Init did not register, the Hashtable gives null and the field access throws
	/// NullReferenceException.
	/// </summary>
	public DataTableType GetDataTable(GAME_DATA_TYPE eType)
	{
		QGameDataTable table = (QGameDataTable)m_tableGameData[eType];
		return table.m_containerData;
	}
	
	/// <summary>
	/// Returns null when the table has no row with this key. Callers cast the result, and a null
	/// passes through the cast unchanged.
	/// </summary>
	public object FindData(GAME_DATA_TYPE eType, int key)
	{
		QGameDataTable table = (QGameDataTable)m_tableGameData[eType];
		return table.FindData(key);
	}
	
	public QDataBossAbility FindBossAbilityData(int index)
	{
		return (QDataBossAbility)FindData(GAME_DATA_TYPE.eBossAbility, index);
	}
	
	public QDataBossSkill FindBossSkillData(int index)
	{
		return (QDataBossSkill)FindData(GAME_DATA_TYPE.eBossSkill, index);
	}
	
	public QDataBossPartsAbility FindBossPartsAbilityData(int index)
	{
		return (QDataBossPartsAbility)FindData(GAME_DATA_TYPE.eBossPartsAbility, index);
	}
	
	public QDataEnemyAbility FindEnemyAbilityData(int index)
	{
		return (QDataEnemyAbility)FindData(GAME_DATA_TYPE.eEnemyAbility, index);
	}
	
	/// <summary>
	/// AppearTableIndex 0 to 4 picks the base table or a leveling table. Any other value falls back
	/// to the base table: for example, 7 reads eEnemyAppear.
	/// </summary>
	public QDataEnemyAppear FindEnemyAppearData(int index, int AppearTableIndex)
	{
		switch(AppearTableIndex)
		{
		case 0:
			return (QDataEnemyAppear)FindData(GAME_DATA_TYPE.eEnemyAppear, index);
		case 1:
			return (QDataEnemyAppear)FindData(GAME_DATA_TYPE.eEnemyAppear1, index);
		case 2:
			return (QDataEnemyAppear)FindData(GAME_DATA_TYPE.eEnemyAppear2, index);
		case 3:
			return (QDataEnemyAppear)FindData(GAME_DATA_TYPE.eEnemyAppear3, index);
		case 4:
			return (QDataEnemyAppear)FindData(GAME_DATA_TYPE.eEnemyAppear4, index);
		}
		
		return (QDataEnemyAppear)FindData(GAME_DATA_TYPE.eEnemyAppear, index);
	}
	
	public QDataEnemyAppear FindEnemyAppearData(int index)
	{
		return (QDataEnemyAppear)FindData(GAME_DATA_TYPE.eEnemyAppear, index);
	}	
	
	/// <summary>
	/// Only tutorial numbers 2 and 3 have tables. Every other number reads the tutorial 2 table.
	/// </summary>
	public QDataEnemyAppear FindTutorialAppearData(int index, int tutorialNum)
	{
		switch(tutorialNum)
		{
		case 2:
			return (QDataEnemyAppear)FindData(GAME_DATA_TYPE.eTutorial2Appear, index);
		case 3:
			return (QDataEnemyAppear)FindData(GAME_DATA_TYPE.eTutorial3Appear, index);
		}
		
		return (QDataEnemyAppear)FindData(GAME_DATA_TYPE.eTutorial2Appear, index);
	}
	
	public QDataBossApper FindBossAppearData(int index)
	{
		return (QDataBossApper)FindData(GAME_DATA_TYPE.eBossAppear, index);
	}
	
	public QDataStreamAppear FindStreamAppearData(int index)
	{
		return (QDataStreamAppear)FindData(GAME_DATA_TYPE.eStreamAppear, index);
	}
	
	/// <summary>
	/// Index 0 to 3 picks a hyper table. Any other value reads hyper table 0.
	/// </summary>
	public QDataStreamAppear FindHyperAppearData(int index, int AppearTableIndex)
	{
		switch(AppearTableIndex)
		{
		case 0:
			return (QDataStreamAppear)FindData(GAME_DATA_TYPE.eHyperAppear0, index);
		case 1:
			return (QDataStreamAppear)FindData(GAME_DATA_TYPE.eHyperAppear1, index);
		case 2:
			return (QDataStreamAppear)FindData(GAME_DATA_TYPE.eHyperAppear2, index);
		case 3:
			return (QDataStreamAppear)FindData(GAME_DATA_TYPE.eHyperAppear3, index);
		}
		
		return (QDataStreamAppear)FindData(GAME_DATA_TYPE.eHyperAppear0, index);
	}
	
	public QDataLootItem FindLootItemData(int index)
	{
		return (QDataLootItem)FindData(GAME_DATA_TYPE.eLootItem, index);
	}
	
	public QDataLootZem FindLootZemData(int index)
	{
		return (QDataLootZem)FindData(GAME_DATA_TYPE.eLootZem, index);
	}
	
	public QDataInGameItem FindInGameItemData(int index)
	{
		return (QDataInGameItem)FindData(GAME_DATA_TYPE.eInGameItem, index);
	}
	
	public QDataStoreItem FindStoreItemData(int index)
	{
		return (QDataStoreItem)FindData(GAME_DATA_TYPE.eStoreItem, index);
	}
	
	/// <summary>
	/// This is a linear scan over every row that returns the first record matching both fields, or
	/// null. If several rows match, the result depends on dictionary enumeration order, not on key
	/// order.
	/// </summary>
	public QDataStoreItem FindStoreItemData(STORE_RETURN_TYPE returnType, STOREITEM_VALUETYPE valueType)
	{
		DataTableType temp = GetDataTable( GAME_DATA_TYPE.eStoreItem );
		
		foreach( QDataStoreItem tab in temp.Values )
		{
			if(tab.ValueType == valueType && tab.ReturnType == returnType)
				return tab;		
		}
		
		return null;
	}
	
	public QDataPlaneAbility FindPlaneAbilityData(int index)
	{
		return (QDataPlaneAbility)FindData(GAME_DATA_TYPE.ePlaneAbility, index);
	}
	
	public QDataPlaneAbility FindPlaneAbilityData(MAIN_PLANE_TYPE planeType)
	{
		// Reads through the static Get rather than this instance, which also triggers the lazy
		// load if nothing has been loaded yet.
		DataTableType temp = Get.GetDataTable(GAME_DATA_TYPE.ePlaneAbility);
		
		foreach( QDataPlaneAbility tab in temp.Values )
		{
			if(tab.PlaneType == planeType)
				return tab;		
		}
		
		return null;
	}
	
	/// <summary>
	/// Counts rows by enumerating them, which gives the same number as the dictionary's Count. Each
	/// value is cast to QDataPlaneAbility along the way.
	/// </summary>
	public int GetPlaneAbilityCount()
	{
		DataTableType temp = Get.GetDataTable(GAME_DATA_TYPE.ePlaneAbility);
		int count = 0;
		foreach( QDataPlaneAbility tab in temp.Values )
		{
			count++;
		}
		
		return count;
	}
		
	public QDataUpGradeWeapon FindUpgradeWeaponData(int index)
	{
		return (QDataUpGradeWeapon)FindData(GAME_DATA_TYPE.eUpgradeWeapon, index);
	}
	
	/// <summary>
	/// Matches on the pair of plane ID and parts level, not on the row key. It returns null when no
	/// row has that pair.
	/// </summary>
	public QDataUpGradeWeapon FindUpgradeWeaponData(int planeId, int level)
	{
		DataTableType temp = GetDataTable(GAME_DATA_TYPE.eUpgradeWeapon);
		
		foreach( QDataUpGradeWeapon tab in temp.Values )
		{
			if(tab.PlaneID == planeId && tab.PartsLevel == level)
				return tab;		
		}
		
		return null;
	}
	
	public QDataWeaponAddShot FindWeaponAddShotData(int index)
	{
		return (QDataWeaponAddShot)FindData(GAME_DATA_TYPE.eWeaponAddShot, index);
	}
	
	/// <summary>
	/// Same pair search as the weapon upgrade, but this record's level field is Level rather than
	/// PartsLevel.
	/// </summary>
	public QDataWeaponAddShot FindWeaponAddShotData(int planeId, int level)
	{
		DataTableType temp = GetDataTable(GAME_DATA_TYPE.eWeaponAddShot);
		
		foreach( QDataWeaponAddShot tab in temp.Values )
		{
			if(tab.PlaneID == planeId && tab.Level == level)
				return tab;		
		}
		
		return null;
	}
	
	public QDataUpGradeAbility FindUpgradeAbilityData(int index)
	{
		return (QDataUpGradeAbility)FindData(GAME_DATA_TYPE.eUpgradeAbility, index);
	}
	
	public QDataUpGradeAbility FindUpgradeAbilityData(int planeId, int level)
	{
		DataTableType temp = GetDataTable(GAME_DATA_TYPE.eUpgradeAbility);
		
		foreach( QDataUpGradeAbility tab in temp.Values )
		{
			if(tab.PlaneID == planeId && tab.PartsLevel == level)
				return tab;		
		}
		
		return null;
	}
	
	public QDataUpGradeBomb FindUpgradeBombData(int index)
	{
		return (QDataUpGradeBomb)FindData(GAME_DATA_TYPE.eUpgradeBomb, index);
	}
	
	public QDataUpGradeBomb FindUpgradeBombData(int planeId, int level)
	{
		DataTableType temp = GetDataTable(GAME_DATA_TYPE.eUpgradeBomb);
		
		foreach( QDataUpGradeBomb tab in temp.Values )
		{
			if(tab.PlaneID == planeId && tab.PartsLevel == level)
				return tab;		
		}
		
		return null;
	}
		
	public QDataSubAbility FindSubAbilityData(int index)
	{
		return (QDataSubAbility)FindData(GAME_DATA_TYPE.eSubAbility, index);
	}
	
	/// <summary>
	/// Returns the first sub ability row whose SubType matches, or null.
	/// </summary>
	public QDataSubAbility FindSubAbilityData(SUB_TYPE subType)
	{
		DataTableType temp = Get.GetDataTable(GAME_DATA_TYPE.eSubAbility);
		
		foreach( QDataSubAbility tab in temp.Values )
		{
			if(tab.SubType == subType)
				return tab;		
		}
		
		return null;
	}
	
	public int GetSubAbilityCount()
	{
		DataTableType temp = Get.GetDataTable(GAME_DATA_TYPE.eSubAbility);
		int count = 0;
		foreach( QDataSubAbility tab in temp.Values )
		{
			count++;
		}
		
		return count;
	}
	
	/// <summary>
	/// Matches on sub ID and level. A level with no row gives null.
	/// </summary>
	public QDataUpGradeSub FindUpgradeSubData(int subId, int level)
	{
		DataTableType temp = GetDataTable(GAME_DATA_TYPE.eUpgradeSub);
		
		foreach( QDataUpGradeSub tab in temp.Values )
		{
			if(tab.SubID == subId && tab.Level == level)
				return tab;		
		}
		
		return null;		
	}
	
	public QDataUpGradeSub FindUpgradeSubData(int index)
	{
		return (QDataUpGradeSub)FindData(GAME_DATA_TYPE.eUpgradeSub, index);
	}
	
	public QDataStore FindStoreData(int index)
	{
		return (QDataStore)FindData(GAME_DATA_TYPE.eStore, index);
	}
	
	public QDataGiftBox FindGiftBox(int index)
	{
		return (QDataGiftBox)FindData(GAME_DATA_TYPE.eGiftBox, index);
	}

	public QDataLegionAI FindLegionAI(int index)
	{
		return (QDataLegionAI)FindData(GAME_DATA_TYPE.eLegionAI, index);
	}

	public QDataAchievement FindAchievement(int index)
	{
		return (QDataAchievement)FindData(GAME_DATA_TYPE.eAchievement, index);
	}

	public QDataFriendList FindFriendList(int index)
	{
		return (QDataFriendList)FindData(GAME_DATA_TYPE.eFriendList, index);
	}	
	
	/// <summary>
	/// The enum value is used directly as the row key, so the eUIText values must equal the keys in
	/// the UI text CSV.
	/// </summary>
	public QDataUIText FindUIText( eUIText enumValue ){ return (QDataUIText)FindData( GAME_DATA_TYPE.eUItext, (int)enumValue ); }
	public QDataSNSMessage FindSNSMessage( int index ){ return (QDataSNSMessage)FindData( GAME_DATA_TYPE.eSNSMessage, index ); }
	public QDataMessage FindMessage( int index ){ return (QDataMessage)FindData( GAME_DATA_TYPE.eMessage, index ); }
	public QDataSysMessage FindSysMessage( int index ){ return (QDataSysMessage)FindData( GAME_DATA_TYPE.eSysMessage, index ); }
	public QDataBilling FindBilling( int index ){ return (QDataBilling)FindData( GAME_DATA_TYPE.eInAppBilling, index ); }
	public QDataTodayMission FindTodayMission( int index ){ return (QDataTodayMission)FindData( GAME_DATA_TYPE.eTodayMission, index ); }
	
	public QDataHelpTip FindHelpTip( int index ){ return (QDataHelpTip)FindData( GAME_DATA_TYPE.eHelperTip, index ); }
}
