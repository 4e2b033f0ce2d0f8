using UnityEngine;

public class UtilFunction
{
	// the child of that name anywhere below, inactive ones too
	public GameObject GetChild(GameObject parent, string name)
	{
		foreach (Transform child in parent.transform)
		{
			if (child.name == name)
				return child.gameObject;
			GameObject found = GetChild(child.gameObject, name);
			if (null != found)
				return found;
		}
		return null;
	}

	// the same, from the lobby's UI root
	public GameObject GetChild_AtLobby(string name)
	{
		GameObject root = GameObject.Find("UI Root (2D)");
		if (null == root)
			return null;
		return GetChild(root, name);
	}

	// inside the play field (the world bound on XZ), with a margin around it
	public bool ContainsCamera(Vector3 position, float margin)
	{
		Bounds bound = Global.WorldBound.worldBound;
		return !OutOfBound(new Bounds(bound.center, bound.size + new Vector3(margin * 2, 0, margin * 2)), position);
	}

	public bool OutOfBound(Bounds bound, Vector3 position)
	{
		return position.x < bound.min.x || position.x > bound.max.x || position.z < bound.min.z || position.z > bound.max.z;
	}
}
