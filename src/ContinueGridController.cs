/*
 * Fills the continue grid with one item per plane that can still be chosen. Each time the object
 * is enabled, it clears the old items, adds an item for every unlocked plane not yet used in this
 * game, and repositions the grid. It then asks the ContinuePlaneSelector two levels up to refresh
 * the highlight. Items get consecutive indexes from 0, which the selector uses as child positions.
 */
using UnityEngine;
using System;


public class ContinueGridController : MonoBehaviour
{
    public GameObject gridItem;
    public UIGrid targetGrid;
    public UICenterOnChild centerOnChild;

    GameObject focusedObject;

    public ContinueGridController()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// The grid is rebuilt before the selector refreshes, so the highlight is applied to the new
    /// items.
    /// </summary>
    void OnEnable()
    {
        ShowGrid();
        base.transform.parent.parent.GetComponent<ContinuePlaneSelector>().OnSelectPlane();
    }

    void ShowGrid()
    {
        RemoveUI();

        // Only added items take an index, so skipped planes leave no gaps. With planes A (locked),
        // B and C this gives B = 0 and C = 1.
        int initIndex = 0;
        foreach (MainShipInfo item in Global.PlayerInfo.Inventory.MainShipList)
        {
            if( item.IsLocked )
            {
                continue;
            }

            if (Global.PlayerInfo.GameInfo.UsedMainShip.Contains(item.Detail.PlaneType))
            {
                continue;
            }
            GameObject slot = NGUITools.AddChild(targetGrid.gameObject, gridItem);
            ContinueGridPlaneItem playeritem = slot.GetComponent<ContinueGridPlaneItem>();
            playeritem.planeType = item.Detail.PlaneType;
            playeritem.resourceName = item.Detail.Icon_Resource;
            playeritem.m_index = initIndex;
            initIndex++;
        }
        targetGrid.Reposition();
        OnSelectPlane();
    }

    void OnSelectPlane()
    {
        // Remembers the centered child only when one exists, so a null keeps the previous focus.
        GameObject obj = centerOnChild.centeredObject;
        if (obj == null)
        {
            return;
        }
        else
        {
            focusedObject = obj;
        }
    }

    /// <summary>
    /// Destroys the existing items from the last child to the first, so the indexes still to be
    /// visited stay valid. While doing so it clears widgetsAreStatic, keeps the scroll view within
    /// bounds, sets any SpringPanel target back to the origin, and then restores the flag.
    /// </summary>
    void RemoveUI()
    {
        int childCount = transform.GetChildCount();
        if (childCount <= 0)
        {
            return;
        }

        UIPanel panelParent = base.transform.parent.GetComponent<UIPanel>();
        UIDraggablePanel scrollParent = base.transform.parent.GetComponent<UIDraggablePanel>();
        bool before = panelParent.widgetsAreStatic;
        panelParent.widgetsAreStatic = false;
        for (int i = childCount - 1; i >= 0; i--)
        {
            Transform child = transform.GetChild(i);
            if (child != null)
            {
                NGUITools.DestroyImmediate(child.gameObject);
            }
        }

        scrollParent.RestrictWithinBounds(true);
        SpringPanel panelSpring = panelParent.GetComponent<SpringPanel>();
        if (panelSpring != null)
        {
            Vector3 position = panelSpring.target;
            position.Set(0, 0, 0);
            panelSpring.target = position;
        }

        panelParent.widgetsAreStatic = before;

        transform.DetachChildren();
    }
}
