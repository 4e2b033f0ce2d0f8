using UnityEngine;
using Xunit;

// Each test starts as a new run of the game: a fresh engine with the host's scenes and prefabs registered,
// and the static state a new process would have.
public abstract class GameTest
{
	protected GameTest()
	{
		// engine reset first, scenes registered on the fresh engine, then the statics reset
		EngineDriver.Reset();
		Scenes.Register();
		NewProcess();
	}

	static void NewProcess()
	{
		Global.PlayerInfo = new PlayerInfo();
		Global.AccountInfo = new AccountInfo();
		Global.ClientInfo = new ClientInfo();
		Global.GroupInfo = new GroupInfo();
		Global.LobbyPanelType = TopMenuEvent.TopMenuPanelType.Panel_Hanger;
		QKakaoDummyMgr.bInit = false;
	}

	// the game started again on the same PlayerPrefs
	protected void Restart()
	{
		NewProcess();
		Boot();
	}

	// the game started again on the PlayerPrefs kept in that file
	protected void RestartOn(string prefsFile)
	{
		// the engine reset before the prefs file is switched, and scenes registered again as in
		// the constructor
		EngineDriver.Reset();
		EngineDriver.UsePlayerPrefsFile(prefsFile);
		Scenes.Register();
		Restart();
	}

	// the host's start: LoginScene, then frames until the lobby is loaded (the tutorial marked played: TutorialTests fly it)
	protected void Boot()
	{
		// set before LoginScene loads, so the boot skips the tutorial
		PlayerPrefs.SetString("TutorialDone", "true");
		Application.LoadLevel("LoginScene");
		// at most 30 frames waiting for the lobby, then half a second for its scripts
		for (int i = 0; i < 30 && Application.loadedLevelName != "RenewalLobbyScene"; i++)
			EngineDriver.Step();
		EngineDriver.Run(0.5f);
	}

	// a run from the hangar's start button: the next frame builds MainGameScene (its scripts start on the frame after)
	protected void StartRun()
	{
		Boot();
		Assert.True(UICamera.Tap(GameObject.Find("Button_EventStart")), "nothing to tap at Button_EventStart");
		// this frame builds MainGameScene; its scripts start on the next one
		EngineDriver.Step();
	}

	// the player's touch on the object of that name or path, then half a second
	protected void Tap(string name)
	{
		Assert.True(UICamera.Tap(GameObject.Find(name)), "nothing to tap at " + name);
		EngineDriver.Run(0.5f);
	}

	protected string Text(string path)
	{
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}
}
