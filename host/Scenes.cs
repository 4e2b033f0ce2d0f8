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
	// the small lobby and HUD parts placed in the lobby built so far (its root is "UI Root (2D)")
	static partial void BuildLobbyWidgets(GameObject root);
}
