using UnityEngine;

// The scenes and prefabs the scripts load, built in code as the Unity scenes would hold them
// (no scene files exist): only the objects the scripts look up or bind. Each part registers its own.
public static partial class Scenes
{
	public static void Register()
	{
		RegisterGameData();
		RegisterLogin();
		RegisterLobby();
	}

	static partial void RegisterGameData();
	static partial void RegisterLogin();
	static partial void RegisterLobby();
	// the party tab's panel and popups, set as the top menu's Panel_Party
	static partial void BuildParty(GameObject root, TopMenuEvent topMenu);
	// the small lobby and HUD parts placed in the lobby built so far (its root is "UI Root (2D)")
	static partial void BuildLobbyWidgets(GameObject root);

	// ---- building blocks ----------------------------------------------------------------------

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		if (null != parent)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
		}
		return go;
	}

	static UILabel Label(GameObject parent, string name, string text)
	{
		UILabel label = Child(parent, name).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite(GameObject parent, string name, string spriteName)
	{
		UISprite sprite = Child(parent, name).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	// a button the player can tap: its click calls function on target (NGUI's UIButton + UIButtonMessage)
	static GameObject Button(GameObject parent, string name, GameObject target, string function)
	{
		GameObject go = Child(parent, name);
		go.AddComponent<BoxCollider>();
		go.AddComponent<UIButton>().tweenTarget = Sprite(go, "Background", "").gameObject;
		UIButtonMessage message = go.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		return go;
	}

	// a prefab made here: a blank placeholder with what the scripts get from it
	static GameObject Prefab(string path)
	{
		return (GameObject)Resources.Load(path);
	}
}

