/*
 * Holds one run's counters, event hooks and the ship being flown. Setting the current ship,
 * directly or by inventory index, records its plane type once in UsedMainShip. The constructor
 * takes the profile's high score and the start time, so GameTime counts seconds from creation.
 */
using UnityEngine;
using System.Collections.Generic;

// 한 판의 정보: 출격할 때 만들고(HangarUIManager.OnStartEvent) 로비에 돌아오면 지운다(InitPlaneInfo).
public class GameInfo
{
	public delegate void GameEvent();

	public GameEvent OnPlayerPlay;
	public GameEvent OnPlayerDied;
	public GameEvent OnBombDisable;
	public GameEvent OnBombEmpty;
	public GameEvent OnBombFullCharge;

	public int ContinueChance = 3;
	public List<MAIN_PLANE_TYPE> UsedMainShip = new List<MAIN_PLANE_TYPE>();

	public int TakeCore;
	public int Score;
	public int ShootingDown;
	public int m_TotalBossOnce;
	public int UseBossStunner;
	public int UsedPlayerBomb;
	public bool UseBooster;
	public string StartCode = string.Empty;
	public long HighScore;

	public bool IsStreamMode;
	public bool EnemyShotBullet = true;
	public int BombChance = 1;
	public float DefaultBPChargeRate = 1.0f;

	private MainShipInfo m_currentMainShip;
	private float m_startTime;

	public GameInfo(MainShipInfo mainShip)
	{
		// Goes through the property rather than the field, so the starting ship is recorded in
		// UsedMainShip too.
		CurrentMainShip = mainShip;
		// A snapshot taken at start, which HighScoreHandler compares the run's total against.
		HighScore = Global.PlayerInfo.HighScore;
		m_startTime = Time.time;
	}

	// 지금 타고 있는 기체: 바꾸면 이번 판에 쓴 기체가 된다
	public MainShipInfo CurrentMainShip
	{
		get { return m_currentMainShip; }
		set
		{
			m_currentMainShip = value;
			// The Contains check keeps UsedMainShip free of duplicates: flying A, B, then A again
			// leaves [A, B].
			if(!UsedMainShip.Contains(value.Detail.PlaneType))
			{
				UsedMainShip.Add(value.Detail.PlaneType);
			}
		}
	}

	public int CurrentMainShipIdx
	{
		get { return m_currentMainShip.Idx; }
		// Looks the ship up by its Idx in the inventory, then assigns through CurrentMainShip so
		// the used list updates.
		set { CurrentMainShip = Global.PlayerInfo.Inventory.FindMainShip(value); }
	}

	public float GameTime
	{
		// Scaled game seconds since construction: created at 12.0 and read at 75.5 gives 63.5.
		get { return Time.time - m_startTime; }
	}

	// 상점 아이템을 가지고 출격했는지
	public bool IsActive(STOREITEM_VALUETYPE itemType)
	{
		QDataStoreItem data = QGameDataMgr.Get.FindStoreItemData(STORE_RETURN_TYPE.StorageItem, itemType);
		// True only when the store table has a storage item of that value type and the inventory
		// holds that item's ItemID.
		return data != null && Global.PlayerInfo.Inventory.FindStoreItem(data.ItemID) != null;
	}

	public long CalculateTotalScore()
	{
		// The total is Score alone; no other counter is added.
		return Score;
	}
}
