/*
 * Holds the player's main ships, sub ships and store items in three int-keyed dictionaries, which
 * Add and SetStoreItem fill and Clear empties. A flight record becomes a main ship only after its
 * plane data is looked up. Store items are keyed by the ItemID from store game data, not by the
 * requested type. Both SetStoreItem overloads write to the same item dictionary. The list
 * properties hand out fresh copies, so callers cannot change the stored collections through them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class Inventory
{
	Dictionary<int, MainShipInfo> mainShipList;
	Dictionary<int, SubShipInfo> subShipList;
	Dictionary<int, ItemInfo> itemList;

	public Inventory()
	{
		mainShipList = new Dictionary<int, MainShipInfo>();
		subShipList = new Dictionary<int, SubShipInfo>();
		itemList = new Dictionary<int, ItemInfo>();
	}

	public void Add(MainShipInfo mainShip)
	{
		// Dictionary.Add throws if a ship with the same Idx is already held, so callers must
		// remove it or clear first.
		mainShipList.Add(mainShip.Idx, mainShip);
	}

	public void Add(MainFlightInfo mainShip)
	{
		// Without plane data the ship type is unknown, so the record is logged and dropped instead
		// of added.
		QDataPlaneAbility planeAbilityData = QGameDataMgr.Get.FindPlaneAbilityData(mainShip.FlightID);
		if (planeAbilityData == null)
		{
			UnityEngine.Debug.LogError(string.Format("MainFlight can't found: {0}", mainShip.FlightID));
			return;
		}
		
		var ship = PlayerInfoHelper.CreateMainShip(mainShip.IDX, planeAbilityData.PlaneType, mainShip.WeaponLevelID,
			mainShip.AbilityLevelID, mainShip.BombLevelID);
		Add(ship);
	}
	
	public void Add(SubShipInfo subShip)
	{
		subShipList.Add(subShip.Idx, subShip);
	}

	public void Clear()
	{
		mainShipList.Clear();
		subShipList.Clear();
		itemList.Clear();
	}

	public MainShipInfo FindMainShip(int idx)
	{
		if (mainShipList.ContainsKey(idx))
			return mainShipList[idx];
		else
			return null;
	}

	public MainShipInfo FindMainShipByDataId(int id)
	{
		// Scans every main ship and returns whichever match the enumeration yields first, or null
		// when none has this data Id.
		return mainShipList.Where(p => p.Value.Id == id).Select(p => p.Value).FirstOrDefault();
	}

	public SubShipInfo FindSubShip(int idx)
	{
		// Index 0 is treated as no sub ship, so a sub ship stored under 0 is never found or
		// removed.
		if (idx == 0) return null;
		
		
		if (subShipList.ContainsKey(idx))
			return subShipList[idx];
		else
			return null;
	}

	public SubShipInfo FindSubShipByDataId(int id)
	{
		return subShipList.Where(p => p.Value.Id == id).Select( p=> p.Value).FirstOrDefault();
	}

	public void Remove(MainShipInfo mainShipInfo)
	{
		RemoveMainShip(mainShipInfo.Idx);
	}

	public void RemoveMainShip(int mainShipIdx)
	{
		// A missing index is ignored rather than treated as an error.
		if(FindMainShip(mainShipIdx) != null)
			mainShipList.Remove(mainShipIdx);
	}

	public void Remove(SubShipInfo subshipInfo)
	{
		RemoveSubShip(subshipInfo.Idx);
	}

	public void RemoveSubShip(int subShipIdx)
	{
		if(FindSubShip(subShipIdx) != null)
			subShipList.Remove(subShipIdx);
	}

	public System.Collections.Generic.List<MainShipInfo> MainShipList
	{
		// Each call builds a new list, so adding to or removing from it does not change the
		// inventory.
		get { return new List<MainShipInfo>(mainShipList.Values); }
	}

	public System.Collections.Generic.List<SubShipInfo> SubShipList
	{
		get { return new List<SubShipInfo>(subShipList.Values); }
	}

	public System.Collections.Generic.List<ItemInfo> ItemList
	{
		get { return new List<ItemInfo>(itemList.Values); }
	}
	//수량
	public void SetStoreItem(STOREITEM_VALUETYPE itemType, int NumOfItems)
	{
		// A quantity of 0 or below means the player has none, so an existing entry is removed and
		// a missing one is not created. For example, if 5 are held, setting 0 removes the entry;
		// if none are held, setting 3 adds an entry with Quantity 3.
		STORE_RETURN_TYPE returnType =  STORE_RETURN_TYPE.StorageItem;

		QDataStoreItem dataStoreItem = QGameDataMgr.Get.FindStoreItemData(returnType, itemType);
		if (dataStoreItem == null)
		{
			UnityEngine.Debug.LogError(string.Format("StoreItem not found: {0}", itemType.ToString()));
			return;
		}

		ItemInfo search = FindStoreItem(dataStoreItem.ItemID);
		if (search != null)
		{
			if (NumOfItems <= 0)
			{
				RemoveStoreItem(dataStoreItem.ItemID);
			}
			else
			{
				search.Quantity = NumOfItems;
			}
		}
		else
		{
			if (NumOfItems <= 0)
			{
				return;
			}
			
			// A new entry has only Quantity and Id set, and expiredDate keeps DateTime's default.
			search = new ItemInfo();
			search.Quantity = NumOfItems;
			search.Id = dataStoreItem.ItemID;

			itemList.Add(search.Id, search);
		}
	}

	public ItemInfo FindStoreItem(int ItemId)
	{
		if (itemList.ContainsKey(ItemId))
			return itemList[ItemId];
		else
			return null;
	}

	private void RemoveStoreItem(int ItemId)
	{
		itemList.Remove(ItemId);	
	}
	//기간
	public void SetStoreItem(STOREITEM_VALUETYPE itemType, DateTime ExpiredTime)
	{
		STORE_RETURN_TYPE returnType =  STORE_RETURN_TYPE.PeriodItem;

		QDataStoreItem dataStoreItem = QGameDataMgr.Get.FindStoreItemData(returnType, itemType);
		if (dataStoreItem == null)
		{
			UnityEngine.Debug.LogError(string.Format("StoreItem not found: {0}", itemType.ToString()));
			return;
		}

		ItemInfo search = FindStoreItem(dataStoreItem.ItemID);
		if (search != null)
		{
			DateTime now = DateTime.Now;
			// DateTime.CompareTo returns 1 only when now is later than the expiry, so an expiry
			// equal to the current time still counts as valid.
			if (now.CompareTo(ExpiredTime) == 1) // 유통기한이 지난 경우
			{
				RemoveStoreItem(dataStoreItem.ItemID);
			}
			else
			{
				search.expiredDate = ExpiredTime;
			}
		}
		else
		{
			DateTime now = DateTime.Now;
			if (now.CompareTo(ExpiredTime) == 1) // 유통기한이 지난 경우
			{
				return;
			}
			
			search = new ItemInfo();
			// A period entry never gets a Quantity, so it stays 0.
			search.expiredDate = ExpiredTime;
			search.Id = dataStoreItem.ItemID;

			itemList.Add(search.Id, search);
		}
	}
}

public class ItemInfo
{
	public int Id
	{
		get;
		set;
	}
	public int Quantity
	{
		get;
		set;
	}
	public DateTime expiredDate
	{
		get;
		set;
	}
	public QDataStoreItem Detail
	{
		// Read from game data on every access and not stored.
		get { return QGameDataMgr.Get.FindStoreItemData (Id); }
	}
}
