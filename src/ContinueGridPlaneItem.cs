/*
 * A single plane entry in the continue grid. The grid controller sets its plane type, icon name
 * and index, Start applies the icon, and a click passes the index to the ContinuePlaneSelector
 * three levels up and refreshes the highlight.
 */
using UnityEngine;

public class ContinueGridPlaneItem : MonoBehaviour
{
    public UISprite shipImage;
    public string resourceName;
    public MAIN_PLANE_TYPE planeType;
    public int m_index;

    public ContinueGridPlaneItem()
    {
    }

    // Use this for initialization
    void Start()
    {
        // Runs after the controller has set resourceName on the new child, so the sprite shows
        // that plane's icon.
        shipImage.spriteName = resourceName;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // Setting the index has to come before OnSelectPlane, which reads it to choose the
        // highlighted item.
        base.transform.parent.parent.parent.GetComponent<ContinuePlaneSelector>().m_CurIndex = m_index;
        base.transform.parent.parent.parent.GetComponent<ContinuePlaneSelector>().OnSelectPlane();
    }
}
