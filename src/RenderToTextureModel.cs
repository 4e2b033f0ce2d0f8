/*
 * Shows one plane model under a camera object. Each Set call clears every child of this object,
 * then instantiates the main or sub plane prefab that Plane3D returns for the type, on the
 * camera's layer. When plane3D or the prefab is missing, nothing remains.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class RenderToTextureModel : MonoBehaviour
{
    public Plane3D plane3D;

	// Use this for initialization
	void Start () 
    {
	
	}
	
    public void SetMainPlanePrefab(MAIN_PLANE_TYPE type)
    {
        RemovePrefab();

        if (null == plane3D)
        {
            return;
        }

        GameObject prefab = plane3D.GetMainShipPrefab(type);

        if (null != prefab )
        {
            CreatePrefab(prefab);
        }
    }

    public void SetSubPlanePrefab(SUB_TYPE type)
    {
        RemovePrefab();

        if (null == plane3D)
        {
            return;
        }

        GameObject prefab = plane3D.GetSubShipPrefab(type);

        if (null != prefab)
        {
            CreatePrefab(prefab);
        }
    }

    /// <summary>
    /// The copy sits at the camera object's origin with no rotation, and its layer matches the
    /// camera's layer.
    /// </summary>
    GameObject CreatePrefab(GameObject prefab)
    {
        GameObject obj = Instantiate(prefab) as GameObject;
        NGUITools.SetLayer(obj, gameObject.layer);
        obj.transform.parent = gameObject.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;

        return obj;
    }

    /// <summary>
    /// Children are unparented before Destroy because Destroy takes effect only at frame end.
    /// Detaching at once drops childCount, so a model added in the same frame is the only child.
    /// </summary>
    void RemovePrefab()
    {
        for(int i = gameObject.transform.childCount - 1; i >= 0; --i )
        {
            Transform child = gameObject.transform.GetChild(i);

            if( null != child )
            {
                child.parent = null;
                Destroy( child.gameObject);
            }
        }
    }
}
