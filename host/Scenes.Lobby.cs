using UnityEngine;

// RenewalLobbyScene: the lobby's objects that the scripts look up or bind.
public static partial class Scenes
{
	static partial void RegisterLobby()
	{
		EngineDriver.RegisterScene("RenewalLobbyScene", BuildLobby);
	}

	static void BuildLobby()
	{
	}
}
