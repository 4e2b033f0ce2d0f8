/*
 * Builds a row of copies of a prefab under a UIGrid. Start adds ItemCount items. AddItem appends
 * one item, repositions the grid and refreshes the enclosing panel, while DelItem and DelAllItem
 * destroy items at once, starting from the last child.
 */
using UnityEngine;

public class StarSlot : MonoBehaviour
{
    public GameObject RootGrid;
    public GameObject ItemPref;
    public int ItemCount = 3;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < ItemCount; ++i)
        {
            AddItem();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void AddItem()
    {
        NGUITools.AddChild(RootGrid, ItemPref);
        RootGrid.GetComponent<UIGrid>().Reposition();
        // The panel found above this object is refreshed so that the new widget is drawn.
        NGUITools.FindInParents<UIPanel>(gameObject).Refresh();
    }

    public void DelItem()
    {
        int childCount = RootGrid.transform.GetChildCount();
        if( childCount <= 0 )
        {
            return;
        }
        // Only the last child is removed, and the grid is not repositioned afterwards.
        Transform child = RootGrid.transform.GetChild(childCount - 1);
        GameObject go = child.gameObject;
        NGUITools.DestroyImmediate(go);
    }

    public void DelAllItem()
    {
        int childCount = RootGrid.transform.GetChildCount();
        if (childCount <= 0)
        {
            return;
        }

        // Destroying from the last index down keeps the lower indexes valid while children are
        // removed one by one.
        for (int i = childCount - 1; i >= 0; i--)
        {
            Transform child = RootGrid.transform.GetChild(i);
            if (child == null)
            {
                continue;
            }
            GameObject go = child.gameObject;
            if (go == null)
            {
                continue;
            }
            NGUITools.DestroyImmediate(go);
        }

    }
}
