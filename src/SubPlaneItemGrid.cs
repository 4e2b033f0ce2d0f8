/*
 * Builds and navigates the sub plane strip in the hangar. UpdateUI destroys the old slots and adds
 * one PlaneItemUI slot, which receives the sorted inventory sub ships and fills its own children
 * through setData. Selecting by ship ID tweens this object into place, checks the matching child's
 * UICheckbox and sets the player's current sub. The tween's end recenters the grid and refreshes
 * HangarUIManager. IsModelChangeClick blocks next and previous moves while that tween runs, and a
 * finished drag selects whichever item UICenterOnChild centered.
 */
using System.Collections.Generic;
using UnityEngine;

public class SubPlaneItemGrid : MonoBehaviour
{
	public GameObject RootGrid;
    public GameObject ItemPref_SubPlane;
    public UIDraggablePanel DraggablePanel;
    UIPanel panel;

    public GameObject NextButton;
    public GameObject PrevButton;

    /// <summary>
    /// True from SetSelect until MoveEnd runs.
    /// </summary>
    [System.NonSerialized]
    bool IsModelChangeClick = false;

	// Use this for initialization
	void Start () 
    {
        // When no RootGrid is assigned, this object becomes the grid and gets a UIGrid if it lacks
        // one, since RefreshRootGrid and SetSelect read UIGrid from RootGrid. The panel is cached
        // before UpdateUI because RemoveUI uses it.
        if (DraggablePanel != null)
            DraggablePanel.onDragFinished += OnDragFinished;
            

        if (RootGrid == null)
        {
            UIGrid grid = gameObject.GetComponent<UIGrid>();

            if (grid == null)
            {
                gameObject.AddComponent<UIGrid>();
            }
            RootGrid = gameObject;
        }

        panel = NGUITools.FindInParents<UIPanel>(gameObject);
        UpdateUI();

    }

    public void UpdateUI()
    {
        RemoveUI();
        CreateSubPlane();
    }

    void CreateSubPlane()
    {
        PlayerInfo playerInfo = Global.PlayerInfo;

        if (playerInfo == null)
        {
            return;
        }

        List<SubShipInfo> subShipList = playerInfo.Inventory.SubShipList;
        // Sorts the inventory list in place, so the player's SubShipList order changes too.
        subShipList.Sort(SortByItem);
        
        GameObject itemObject = NGUITools.AddChild(RootGrid, ItemPref_SubPlane);

        PlaneItemUI item = itemObject.GetComponent<PlaneItemUI>();
        item.GridListSub = subShipList;
        item.IsSub = true;
        // setData(0) gives every filled slot an _ItemListCount of 0.
        item.setData(0);

        NGUITools.SetActive(NextButton, false);
        NGUITools.SetActive(PrevButton, false);

        RefreshRootGrid();

        // With no current sub, ID 0 selects the hidden placeholder slot that setData cleared to ID
        // 0.
        if(playerInfo.CurrentSub != null)
        {
            SetSelect(playerInfo.CurrentSub.Id);
        }
        else
        {
            SetSelect(0);
        }
    }

    /// <summary>
    /// With sorted set to false, Reposition lays children out in hierarchy order; the draggable
    /// panel on RootGrid's parent is then reset to its start position.
    /// </summary>
    void RefreshRootGrid()
    {
        RootGrid.GetComponent<UIGrid>().sorted = false;
        RootGrid.GetComponent<UIGrid>().Reposition();
        NGUITools.FindInParents<UIPanel>(gameObject).Refresh();
        RootGrid.transform.parent.GetComponent<UIDraggablePanel>().ResetPosition();
    }

    PlaneItemUI FindGridItemByIndex(int index)
    {
        PlaneItemUI[] items = RootGrid.GetComponentsInChildren<PlaneItemUI>();

        if (items == null)
        {
            return null;
        }

        for( int i = 0; i < items.Length; ++i)
        {
            if( items[i]._Index == index )
            {
                return items[i];
            }
        }

        return null;
    }

    /// <summary>
    /// A panel with widgetsAreStatic is switched to dynamic while children are destroyed
    /// immediately, then the flag is restored. The scroll view is pulled back within bounds and any
    /// SpringPanel target is reset to the origin so the new strip starts unscrolled.
    /// </summary>
    void RemoveUI()
    {
        int childCount = RootGrid.transform.GetChildCount();
        if( childCount <= 0 )
        {
            return;
        }

        bool widgetState = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        for( int i = childCount - 1; i >= 0; --i )
        {
            Transform child = RootGrid.transform.GetChild(i);

            if( child != null )
            {
                NGUITools.DestroyImmediate(child.gameObject);
            }
        }

        DraggablePanel.RestrictWithinBounds(true);

        SpringPanel springPanel = panel.GetComponent<SpringPanel>();

        if( springPanel != null )
        {
            Vector3 panelPos = springPanel.target;
            panelPos.Set(0f, 0f, 0f);
            springPanel.target = panelPos;
        }

        panel.widgetsAreStatic = widgetState;

        RootGrid.transform.DetachChildren();
    }

    void OnDragFinished()
    {
        PlaneItemUI uiItem = RootGrid.GetComponent<UICenterOnChild>().centeredObject.GetComponent<PlaneItemUI>();
        uiItem._IsSelect = true;

        PlayerInfo playerInfo = Global.PlayerInfo;
        if (playerInfo != null)
        {
            playerInfo.CurrentSub = playerInfo.Inventory.FindSubShip(uiItem._Index);
        }

        HangarUIManager.Get.UpdateUI();
    }

    /// <summary>
    /// The first lookup finds the top-level slot holding a child with this ID, and the second finds
    /// that child and checks its UICheckbox. Example: clipRange.x 0, cellWidth 200 and
    /// _ItemListCount 2 give a move of -400, tweened over 0.3 s.
    /// </summary>
    public void SetSelect(int itemID)
    {
        PlaneItemUI item = GetPlaneItemUI(itemID, false);

        if (null == item)
        {
            return;
        }
        PlaneItemUI childItem = GetPlaneItemUI(itemID, true);
        if (null == childItem)
        {
            return;
        }

        float cellWidth = RootGrid.GetComponent<UIGrid>().cellWidth;
        float move = DraggablePanel.GetComponent<UIPanel>().clipRange.x - (cellWidth * item._ItemListCount) ;

        UITweener tween = TweenPosition.Begin(gameObject, 0.3f, new Vector3(move, 0f, 0f));
        tween.method = UITweener.Method.EaseInOut;
        tween.onFinished = MoveEnd;

        item._IsSelect = true;

        PlayerInfo playerInfo = Global.PlayerInfo;
        if (playerInfo != null)
        {
            // The current sub is looked up by the child's _Index, not by the ID.
            playerInfo.CurrentSub = playerInfo.Inventory.FindSubShip(childItem._Index);
        }

        IsModelChangeClick = true;
    }

    void MoveEnd(UITweener tween)
    {
        RootGrid.GetComponent<UICenterOnChild>().Recenter();
        HangarUIManager.Get.UpdateUI();

        IsModelChangeClick = false;
    }

    /// <summary>
    /// Moves to the top-level slot whose _ItemListCount is one above or below the centered slot's.
    /// With only count 0 present, no neighbour is found and nothing happens.
    /// </summary>
    public void MoveNextPlane(bool isNext)
    {
        if (IsModelChangeClick)
        {
            return;
        }

        PlaneItemUI uiItem = GetCenterItem().GetComponent<PlaneItemUI>();

        if (null == uiItem)
        {
            return;
        }

        int increase = isNext ? 1 : -1; 
        int counter = uiItem._ItemListCount + increase;
        PlaneItemUI item = GetListCountPlaneItemUI(counter);
        if (null != item)
        {
            this.SetSelect(item._ItemID);
        }
    }

    public GameObject GetCenterItem()
    {
        GameObject go = RootGrid.GetComponent<UICenterOnChild>().centeredObject;
        return go;
    }

    /// <summary>
    /// Searches top-level slots from last to first and their myGrid children from first to last,
    /// returning the parent of the first match, or the child itself when isChild is true.
    /// </summary>
    PlaneItemUI GetPlaneItemUI(int itemID, bool isChild)
    {
        int childCount = RootGrid.transform.childCount;

        for (int i = childCount - 1; i >= 0; --i)
        {
            Transform child = RootGrid.transform.GetChild(i);

            if (null != child)
            {
                PlaneItemUI parent = child.GetComponent<PlaneItemUI>();

                for (int j = 0, jmax = parent.myGrid.transform.childCount; j < jmax; ++j)
                {
                    Transform grandChild = parent.myGrid.transform.GetChild(j);

                    if (null != grandChild)
                    {
                        PlaneItemUI childItem = grandChild.GetComponent<PlaneItemUI>();

                        if (null != childItem)
                        {
                            if (childItem._ItemID == itemID)
                            {
                                if (isChild) 
                                {
                                    grandChild.GetComponent<UICheckbox>().isChecked = true;
                                    return childItem;
                                }
                                return parent;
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
        int childCount = RootGrid.transform.childCount;

        for (int i = childCount - 1; i >= 0; --i)
        {
            Transform child = RootGrid.transform.GetChild(i);

            if (null != child)
            {
                PlaneItemUI parent = child.GetComponent<PlaneItemUI>();
                if (null != parent)
                {
                    if (parent._ItemListCount == itemCount)
                    {
                        return parent;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Unlocked ships come before locked ones, then by ascending Id. Example: (locked, 1),
    /// (unlocked, 5), (unlocked, 2) sort to (unlocked, 2), (unlocked, 5), (locked, 1).
    /// </summary>
    static public int SortByItem(SubShipInfo a, SubShipInfo b)
    {
        if (a.IsLocked == b.IsLocked)
        {
            if (a.Id > b.Id)
            {
                return 1;
            }
            else if (a.Id < b.Id)
            {
                return -1;
            }
        }
        else
        {
            if (a.IsLocked && !b.IsLocked)
            {
                return 1;
            }
            else if (!a.IsLocked && b.IsLocked)
            {
                return -1;
            }
        }
        return 0;
    }
}
