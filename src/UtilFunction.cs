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
}
