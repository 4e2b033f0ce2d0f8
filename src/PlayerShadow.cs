/*
 * Makes this object follow its parent at the world offset it had in Start, turned 180 degrees
 * around Y when inverse is set.
 */
using UnityEngine;

public class PlayerShadow : MonoBehaviour 
{
    private GameObject followObject;
    private Vector3 offset;

    private Transform followTransform;
    public Material targetMaterial;

    private GameObject plane;
    public bool inverse = false;

	void Start () 
	{
        followObject = transform.parent.gameObject;
        if(followObject) followTransform = followObject.GetComponent<Transform>();

        if (followTransform) offset = transform.position - followTransform.position;
        if (inverse == true) transform.Rotate(new Vector3(0, 1, 0) * 180);
        Debug.Log(followObject.name);
	}
	
	void Update () 
	{
		if (followTransform != null)
		{

            // The offset stays in world space, so parent rotation never swings the shadow around.
            transform.position = followTransform.position + offset;
		}

	}
}
