/*
 * Builds the hangar's main ship carousel. Inventory ships may be unlocked by the legion or invite
 * rules, then are sorted unlocked-first and split into pages of eight, each page being a
 * PlaneItemUI under RootGrid. Selection arrives two ways. A finished drag calls OnDragFinished,
 * which reads the centered page. SetSelect and MoveNextPlane instead tween the grid toward a page,
 * tick the matching item and set the player's current main ship; MoveEnd then recenters the grid.
 * Both paths end by refreshing HangarUIManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlaneItemGrid : MonoBehaviour {
	public GameObject RootGrid;

	public GameObject ItemPref_MainPlane;
    public UIDraggablePanel DraggablePanel;
    UIPanel panel;

    public GameObject NextButton;
    public GameObject PrevButton;
	// Use this for initialization
	void Start () 
    {
        if(DraggablePanel != null)
        {
            DraggablePanel.onDragFinished += OnDragFinished;
        }

		// With no root assigned, this object becomes the grid. A UIGrid is added if it is missing,
		// because later calls fetch one from RootGrid.
		if (null == RootGrid)
		{
			UIGrid grid = gameObject.GetComponent<UIGrid>();
			if (null == grid) {
				gameObject.AddComponent<UIGrid>();
			}
			RootGrid = this.gameObject;
		}

        panel = NGUITools.FindInParents<UIPanel>(gameObject);
		
		UpdateUI();		
	}

	public void UpdateUI () 
    {
		// Existing pages are cleared first, so each rebuild starts from an empty grid.
		RemoveUI();

		CreateMainPlane();
	}


    /// <summary>
    /// SetSelect sets this flag and MoveEnd clears it, so MoveNextPlane ignores presses while a
    /// tween is still moving.
    /// </summary>
    bool IsModelChangeClick = false;
	void CreateMainPlane()
	{
		PlayerInfo Info = Global.PlayerInfo;
		if (null == Info) {
			return;
		}

		List<MainShipInfo> MainShipList = Info.Inventory.MainShipList;
        for (int i = 0; i < MainShipList.Count; ++i )
        {
            MainShipInfo item = MainShipList[i];

            // This loop only clears locks and never sets them. Legion ships unlock when the group
            // is at its maximum; invite ships unlock once InviteCount reaches 30.
            if(item.Detail.BuyType == BUY_TYPE.InLegion)
            {
                GroupData groupData = Global.GroupInfo.groupData;
                if (groupData != null &&  groupData.IsMax())
                { 
                    item.IsLocked = false;
                }
            }

            if (item.Detail.BuyType == BUY_TYPE.Invite)
            {
                bool isUnlocked = Info.InviteCount >= 30;

                if (isUnlocked)
                { 
                    item.IsLocked = false;
                }
            }
            
        }

		MainShipList.Sort(SortByItem);
		// This is the ceiling of the count over eight: 17 ships give 2 + 1 = 3 pages, while 16
		// give exactly 2.
		int TabCount = MainShipList.Count % 8 == 0 ? MainShipList.Count / 8 : MainShipList.Count/ 8 + 1;
		if(MainShipList.Count > 0)
        {
			for (int i=0; i<TabCount; i++)
			{
				List<MainShipInfo>tempList = new List<MainShipInfo>();
				for (int j=0; j < 8; j++)
				{
					if( 8 * i + j < MainShipList.Count)
						tempList.Add(MainShipList[8 * i + j]);
				}
				// tempList is never empty here, because page i starts at index 8*i, which is below
				// the count for every i below TabCount.
				MainShipInfo firstShip = tempList[0];
				// A page whose _Index matches the first ship's Idx is reused; otherwise a new page
				// is added from the prefab.
				PlaneItemUI ItemGridUI = FindGridItemByIndex(firstShip.Idx);
				if (null == ItemGridUI)
				{
					ItemGridUI = NGUITools.AddChild(RootGrid, ItemPref_MainPlane).GetComponent<PlaneItemUI>();
				}
				ItemGridUI.GridListMain = tempList;
				ItemGridUI.setData(i);
			}
		}

        // The paging buttons appear only when there is more than one page.
        if (TabCount <= 1)
        {
            NGUITools.SetActive(NextButton, false);
            NGUITools.SetActive(PrevButton, false);
        }
        else
        {
            NGUITools.SetActive(NextButton, true);
            NGUITools.SetActive(PrevButton, true);
        }

		RefreshRootGrid();

        if(Info.CurrentMainShip != null)
            SetSelect(Info.CurrentMainShip.Id);  
	}

	void RefreshRootGrid()
	{
		// With sorting off, Reposition keeps the pages in the order they were added, which
		// preserves the sorted ship order.
		RootGrid.GetComponent<UIGrid>().sorted = false;
		RootGrid.GetComponent<UIGrid>().Reposition();
        NGUITools.FindInParents<UIPanel>(this.gameObject).Refresh();

        DraggablePanel.ResetPosition();
	}

	PlaneItemUI FindGridItemByIndex(int index)
	{
		PlaneItemUI[] items = RootGrid.GetComponentsInChildren<PlaneItemUI>();
		if (null == items)
		{
			return null;
		}
		for (int i = 0; i < items.Length; i++)
		{
			if (index == items[i]._Index)
			{
				return items[i];
			}
		}

		return null;
	}

	void RemoveUI () 
    {
		int count = RootGrid.transform.GetChildCount();

		if (0 >= count)
			return;

        // widgetsAreStatic is lifted while pages are destroyed and restored afterward. Any
        // SpringPanel target is reset to the origin so the emptied panel does not keep an old
        // offset.
        bool isStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;
		for (int i = count-1; i >= 0; i--)
		{
			Transform t = RootGrid.transform.GetChild(i);
			if (null != t)
			{
				NGUITools.DestroyImmediate(t.gameObject);
			}
		}
        DraggablePanel.RestrictWithinBounds(true);

        SpringPanel springPanel = panel.GetComponent<SpringPanel>();
        if (springPanel != null)
        {
            Vector3 target = springPanel.target;
            target.Set(0, 0, 0);
            springPanel.target = target;
        }
        panel.widgetsAreStatic = isStatic;
        
		RootGrid.transform.DetachChildren();
	}

	void OnDragFinished()
	{
		// The centered object must carry a PlaneItemUI, and its _Index selects the main ship in
		// the inventory.
		PlaneItemUI ItemGridUI = RootGrid.GetComponent<UICenterOnChild>().centeredObject.GetComponent<PlaneItemUI>();
        ItemGridUI._IsSelect = true;

		PlayerInfo Info = Global.PlayerInfo;
		if (Info != null)
			Info.CurrentMainShip = Info.Inventory.FindMainShip(ItemGridUI._Index);
        HangarUIManager.Get.UpdateUI();
	}

	public void SetSelect(int itemID)
	{
		// The first lookup returns the page that holds the item. The second returns the item
		// itself and ticks its checkbox.
		var uiGrid = GetPlaneItemUI(itemID, false);
		if (null == uiGrid)
			return;

         var childItem = GetPlaneItemUI(itemID, true);
		if (null == childItem)
			return;

		// The target moves left one cell width per page: with a cellWidth of 400 and page 2, x =
		// clipRange.x - 800.
		var itemSize = RootGrid.GetComponent<UIGrid>().cellWidth;

		float x = DraggablePanel.GetComponent<UIPanel>().clipRange.x - itemSize * uiGrid._ItemListCount;
		Vector3 target = new Vector3(x, 0, 0);

		// Tweens this grid object over 0.3 seconds, and MoveEnd runs when the tween finishes.
		UITweener tweener = TweenPosition.Begin(gameObject, 0.3f, target);
		tweener.method = UITweener.Method.EaseInOut;
		tweener.onFinished = this.MoveEnd;

		uiGrid._IsSelect = true;

		var info = Global.PlayerInfo; 
		if (info != null)
			info.CurrentMainShip = info.Inventory.FindMainShip(childItem._Index);
		IsModelChangeClick = true;
	}

    void MoveEnd(UITweener tween)
    {
        RootGrid.GetComponent<UICenterOnChild>().Recenter();
		HangarUIManager.Get.UpdateUI();
        IsModelChangeClick = false;
    }

    public GameObject GetCenterItem()
    {
        GameObject centerItem = RootGrid.GetComponent<UICenterOnChild>().centeredObject;
        return centerItem;
    }

    public void MoveNextPlane(bool isNext)
    {
		if (IsModelChangeClick)
			return;

        PlaneItemUI item = GetCenterItem().GetComponent<PlaneItemUI>();
        if (null == item)
            return;

        // Steps by page number, so "next" from page 2 looks for page 3. Past either end no page
        // matches, and nothing happens.
        int increase = isNext ? 1 : -1;
        int nextListCount = item._ItemListCount + increase;

        PlaneItemUI nextItem = GetListCountPlaneItemUI(nextListCount);
        if (null != nextItem)
        {
            SetSelect(nextItem._ItemID);
        }

    }

    /// <summary>
    /// Searches every page's myGrid children for itemID. isChild chooses whether the page or the
    /// matching child is returned, and only the child path ticks that child's UICheckbox.
    /// </summary>
    PlaneItemUI GetPlaneItemUI(int itemID, bool isChild)
    {
        int count = RootGrid.transform.childCount;
        for (int i = count - 1; i >= 0; i--)
        {
            Transform t = RootGrid.transform.GetChild(i);
            if (null != t)
            {
				PlaneItemUI itemUI = t.GetComponent<PlaneItemUI>();
				int gridChildCount = itemUI.myGrid.transform.childCount;
				for(int j = 0; j < gridChildCount; j++)
				{
					Transform child = itemUI.myGrid.transform.GetChild(j);
					if(null != child)
					{
						PlaneItemUI item = child.GetComponent<PlaneItemUI>();
						if(null != item)
						{
							if(item._ItemID == itemID)
							{
								if (isChild)
								{
									child.GetComponent<UICheckbox>().isChecked = true;
									return item;
								}
								return itemUI;
							}
						}
					}
				}
            }
        }
        return null;
    }
    PlaneItemUI GetListCountPlaneItemUI(int itemCount)
    {
        int count = RootGrid.transform.childCount;
        for (int i = count - 1; i >= 0; i--)
        {
            Transform t = RootGrid.transform.GetChild(i);
            if (null != t)
            {
                PlaneItemUI item = t.GetComponent<PlaneItemUI>();
                if (null != item)
                {
                    if (item._ItemListCount == itemCount)
                        return item;
                }
            }
        }
        return null;
    }
	
	/// <summary>
	/// Unlocked ships sort before locked ones, and ties go by ascending Id. Equal lock state with
	/// equal Id returns 0.
	/// </summary>
	public static int SortByItem(MainShipInfo a, MainShipInfo b)
	{
		if (a.IsLocked == b.IsLocked)
		{
			if (a.Id > b.Id)
				return 1;
			else if (a.Id < b.Id)
				return -1;
		}
		else
		{
			if (a.IsLocked && !b.IsLocked)
				return 1;
			else if (!a.IsLocked && b.IsLocked)
				return -1; 
		}
		return 0;
	}
}
