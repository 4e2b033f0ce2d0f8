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
		RegisterGame();
		RegisterTutorial();
	}

	static partial void RegisterGameData();
	static partial void RegisterLogin();
	static partial void RegisterLobby();
	static partial void RegisterGame();
	static partial void RegisterTutorial();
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

	// an object the player's touch reaches (NGUI's touch needs a collider)
	static GameObject Tappable(GameObject parent, string name)
	{
		GameObject go = Child(parent, name);
		go.AddComponent<BoxCollider>();
		return go;
	}

	// a button: its click calls function on target (NGUI's UIButtonMessage)
	static GameObject Button(GameObject parent, string name, GameObject target, string function)
	{
		GameObject go = Tappable(parent, name);
		UIButtonMessage message = go.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		return go;
	}

	// NGUI's UIButton on it, for the scripts that enable it or change its look (its sprite)
	static GameObject WithUIButton(GameObject go)
	{
		go.AddComponent<UIButton>().tweenTarget = Sprite(go, "Background", "").gameObject;
		return go;
	}

	// a prefab a field binds: a blank placeholder with what the scripts get from it
	static GameObject Prefab(System.Func<GameObject> build)
	{
		return EngineDriver.BuildPrefab(build);
	}
}

