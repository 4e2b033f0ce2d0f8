using UnityEngine;

// Each test starts as a new run of the game: a fresh engine with the host's scenes and prefabs registered,
// and the static state a new process would have.
public abstract class GameTest
{
	protected GameTest()
	{
		EngineDriver.Reset();
		Scenes.Register();
		Global.PlayerInfo = new PlayerInfo();
		Global.AccountInfo = new AccountInfo();
		Global.ClientInfo = new ClientInfo();
		QKakaoDummyMgr.bInit = false;
	}

	// the host's start: LoginScene, then frames until the lobby is loaded
	protected void Boot()
	{
		Application.LoadLevel("LoginScene");
		for (int i = 0; i < 30 && Application.loadedLevelName != "RenewalLobbyScene"; i++)
			EngineDriver.Step();
	}
}
