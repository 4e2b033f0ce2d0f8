/*
 * On Awake, adds a 2x2 quad child centered on this object at unit local scale, rendered with its
 * own copy of targetMaterial.
 */
using UnityEngine;

public class QPlane : MonoBehaviour {

	public Material targetMaterial;

	private GameObject plane;

	void Awake()
	{
		plane = ObjectHelper.CreateMesh("plane", new Material(targetMaterial));
		plane.transform.parent = gameObject.transform;
		plane.transform.localPosition = Vector3.zero;
		plane.transform.localScale = new Vector3(1f,1f,1f);
	}

	// Update is called once per frame
	void Update () {
	}
}
