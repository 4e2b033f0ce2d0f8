/*
 * Shows the player's current main ship model under this object. Start and OnEnable copy the ship
 * id from Global.PlayerInfo and raise bUpdate, so the next Update rebuilds once. The rebuild
 * destroys every child except one named "Plane" and loads the prefab for the id from Resources. It
 * places that prefab at the local origin with unit scale, then removes the "loading" child of the
 * scene's UICamera. Ids other than the six listed leave the object without a ship model, though
 * the loading object is still removed.
 */
using UnityEngine;

public class PlaneUIController : MonoBehaviour
{
    public int m_CurID;
    public bool bUpdate = true;

    void Start()
    {
        m_CurID = Global.PlayerInfo.CurrentMainShip.Id;
        bUpdate = true;
    }

    void OnEnable()
    {
        m_CurID = Global.PlayerInfo.CurrentMainShip.Id;
        bUpdate = true;
    }

    void Update()
    {

        // The flag is cleared first, so the rebuild runs once per request; setting a new m_CurID
        // and bUpdate from outside triggers another.
        if (bUpdate == true)
        {
            bUpdate = false;
            // Destroy takes effect only after the current frame's update, so child indices stay
            // valid while this loop runs.
            for (int i = 0; i < transform.childCount; i++ )
            {
                if (transform.GetChild(i).gameObject.name != "Plane")
                    Destroy(transform.GetChild(i).gameObject);
            }
		   
                // Example: an id of 1011 loads the Shooter_01 prefab, while 1001 and 1002 load the
                // two Saver variants.
                if (m_CurID == 1001)
                {
                    GameObject go_Plane = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/myPlanePrefab/myPlayerShip_Saver_01_Prefeb"));
                    // Parenting before resetting local position and scale centres the model on
                    // this object at its prefab size under this parent.
                    go_Plane.transform.parent = transform;
                    go_Plane.transform.localPosition = Vector3.zero;
                    go_Plane.transform.localScale = Vector3.one;
                }
                else if (m_CurID == 1002)
                {
                    GameObject go_Plane = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/myPlanePrefab/myPlayerShip_Saver_02_Prefeb"));
                    go_Plane.transform.parent = transform;
                    go_Plane.transform.localPosition = Vector3.zero;
                    go_Plane.transform.localScale = Vector3.one;
                }
                else if (m_CurID == 1011)
                {
                    GameObject go_Plane = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/myPlanePrefab/myPlayerShip_Shooter_01_Prefeb"));
                    go_Plane.transform.parent = transform;
                    go_Plane.transform.localPosition = Vector3.zero;
                    go_Plane.transform.localScale = Vector3.one;
                }
                else if (m_CurID == 1101)
                {
                    GameObject go_Plane = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/myPlanePrefab/PlayerShip_SkyWing_01_Prefeb"));
                    go_Plane.transform.parent = transform;
                    go_Plane.transform.localPosition = Vector3.zero;
                    go_Plane.transform.localScale = Vector3.one;
                }
                else if (m_CurID == 1102)
                {
                    GameObject go_Plane = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/myPlanePrefab/PlayerShip_SkyWing_02_Prefeb"));
                    go_Plane.transform.parent = transform;
                    go_Plane.transform.localPosition = Vector3.zero;
                    go_Plane.transform.localScale = Vector3.one;
                }
                else if (m_CurID == 1111)
                {
                    GameObject go_Plane = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/myPlanePrefab/PlayerShip_Huntress_01_Prefeb"));
                    go_Plane.transform.parent = transform;
                    go_Plane.transform.localPosition = Vector3.zero;
                    go_Plane.transform.localScale = Vector3.one;
                }

            

            // The loading indicator is removed only after the ship model has been placed.
            UICamera ui = (UICamera)FindObjectOfType(typeof(UICamera));
            if (ui.transform.FindChild("loading") != null)
                Destroy(ui.transform.FindChild("loading").gameObject);
        }
    }
}
