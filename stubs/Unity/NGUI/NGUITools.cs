// Stand-in for NGUI 2.x's NGUITools: the helpers the scripts call (children from prefabs, activation, searches up the
// hierarchy, layers, destruction).
using UnityEngine;

public static class NGUITools
{
	// a copy of the prefab as a child of parent, at the parent's origin, unrotated, at scale one, on the parent's layer
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	// activates or deactivates the object; activating one whose children are all inactive activates them too (NGUI's
	// bridge from Unity 3.5's recursive activation)
	public static void SetActive(GameObject go, bool state)
	{
		if (state)
			Activate(go.transform);
		else
			go.SetActive(false);
	}

	static void Activate(Transform t)
	{
		t.gameObject.SetActive(true);
		foreach (Transform child in t)
		{
			if (child.gameObject.activeSelf)
				return;
		}
		foreach (Transform child in t)
			Activate(child);
	}

	// the component on the object or the nearest of its parents
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null)
			return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null)
				return comp;
		}
		return null;
	}

	// the layer of the object and all its children
	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		foreach (Transform child in go.transform)
			SetLayer(child.gameObject, layer);
	}

	// destroyed at the end of the frame; an object leaves its parent at once
	public static void Destroy(Object obj)
	{
		if (obj == null)
			return;
		if (obj is GameObject)
			((GameObject)obj).transform.parent = null;
		Object.Destroy(obj);
	}

	public static void DestroyImmediate(Object obj)
	{
		if (obj != null)
			Object.DestroyImmediate(obj);
	}
}
