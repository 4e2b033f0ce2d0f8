/*
 * Highlights the plane picked in the continue grid. OnSelectPlane treats m_CurIndex as a child
 * position under _PDrag/Grid, clears the name and info labels, and gives the item whose m_index
 * matches the background sprite "3a" while every other item gets "3". ContinueGameDialog later
 * reads m_CurIndex to know which plane to continue with.
 */
using UnityEngine;

public class ContinuePlaneSelector : MonoBehaviour
{
    public UILabel PlaneName;

    /// <summary>
    /// Planes the info text.
    /// </summary>
    public UILabel PlaneInfoText;
    public UICenterOnChild centerOnChild;
    /// <summary>
    /// A grid position set by item clicks and set back to 0 after a continue.
    /// </summary>
    public int m_CurIndex;
    GameObject focusedObject;

    public ContinuePlaneSelector()
    {

    }

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
    }

    public void OnSelectPlane()
    {
        // An index at or past the child count does nothing. For example, with 3 items, indexes 0
        // to 2 are handled and 3 returns.
        if (m_CurIndex >= transform.FindChild("_PDrag").FindChild("Grid").childCount)
        {
            return;
        }
        MAIN_PLANE_TYPE type = transform.FindChild("_PDrag").FindChild("Grid").GetChild(m_CurIndex).GetComponent<ContinueGridPlaneItem>().planeType;
        QDataPlaneAbility planeTypeData = QGameDataMgr.Get.FindPlaneAbilityData(type);
        MainShipInfo shipInfo = Global.PlayerInfo.Inventory.FindMainShipByDataId(planeTypeData.PlaneID);
        PlaneName.text = string.Empty;
        QDataUIText pilotText = Global.GameDataMgr.FindUIText(eUIText.MSG_FightView);
        PlaneInfoText.text = string.Empty;

        UIGrid grid = centerOnChild.GetComponent<UIGrid>();
        for(int i = 0;  i < grid.transform.childCount; i++)
        {
            ContinueGridPlaneItem obj = grid.transform.GetChild(i).GetComponent<ContinueGridPlaneItem>();
            // Matching on m_index rather than child position keeps the highlight tied to the index
            // the dialog also uses.
            if( obj.m_index == m_CurIndex)
            {
                obj.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "3a";
            }
            else
            {
                obj.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "3";
            }
        }
    }
}
