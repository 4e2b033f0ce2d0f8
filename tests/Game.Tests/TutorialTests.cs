using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	// a new player's start (the tutorial not played): LoginScene, then frames until the tutorial is loaded
	void BootNewPlayer()
	{
		Application.LoadLevel("LoginScene");
		// At most 30 frames; the loop stops as soon as the tutorial scene is loaded.
		for (int i = 0; i < 30 && Application.loadedLevelName != "TutorialGameScene"; i++)
			EngineDriver.Step();
		EngineDriver.Run(0.5f);
	}

	// the finger at that point of the play field (the screen shows the world bound, 640 x 960 around the origin)
	static void Touch(float x, float z)
	{
		// The screen origin is the bottom-left corner: field (0, 300) is screen (320, 780).
		Input.SetTouch(new Vector2(x + 320f, z + 480f));
	}

	// frames until the help box opens, at most that long
	static void RunUntilHelp(float seconds)
	{
		// 30 steps per second: 5 s is at most 150 frames.
		for (int i = 0; i < seconds * 30 && GameObject.Find("CommonMessageBox/Box") == null; i++)
			EngineDriver.Step();
	}

	// the help box shows that message; its OK
	void Answer(eMessage help)
	{
		Assert.Equal(QGameDataMgr.Get.FindMessage((int)help).Context, Text("CommonMessageBox/Box/Label_Message"));
		Tap("CommonMessageBox/Box/Button_OK");
	}

	// up to EnemyDestroy's first box
	void UpToEnemyDestroy()
	{
		BootNewPlayer();
		Answer(eMessage.MSG_TutorialHelp2);
		// Through the coin line to the top of the field.
		Touch(0f, 300f);
		RunUntilHelp(5f);
		Answer(eMessage.MSG_TutorialHelp3);
	}

	[Fact]
	public void ANewPlayerFliesTheMissionsInOrderThenGoesToTheLobby()
	{
		BootNewPlayer();
		Assert.Equal("TutorialGameScene", Application.loadedLevelName);
		Assert.Equal("BOMB off", Text("Button_Bomb/Label_Gauge"));		// no bomb item, the gauge empty

		Answer(eMessage.MSG_TutorialHelp2);
		Assert.Equal("Drag to move the plane", Text("TutorialTooltip/Label_Text"));
		Touch(0f, 300f);						// through the coins
		RunUntilHelp(5f);
		Assert.Equal(0, GameObject.Find("GameCoinGroup").transform.childCount);
		Answer(eMessage.MSG_TutorialHelp3);

		Answer(eMessage.MSG_TutorialHelp4);
		Touch(0f, -300f);						// under the waves, shooting
		RunUntilHelp(30f);
		Assert.True(Global.PlayerInfo.GameInfo.ShootingDown >= 5);
		Answer(eMessage.MSG_TutorialHelp11);

		Answer(eMessage.MSG_TutorialHelp5);
		RunUntilHelp(30f);						// a rider shot down drops the power-up onto the ship
		Answer(eMessage.MSG_TutorialHelp6);

		Answer(eMessage.MSG_TutorialHelp8);
		Assert.True(GameObject.Find("BossSpawner").GetComponent<BossSpawner>().Appeared);
		RunUntilHelp(11f);
		Answer(eMessage.MSG_TutorialHelp9);
		EngineDriver.Run(3f);					// the scripted move (1 s), then the try: 3 s
		// No box may open during the try.
		Assert.Null(GameObject.Find("CommonMessageBox/Box"));
		RunUntilHelp(1.5f);
		Answer(eMessage.MSG_TutorialHelp10);

		Answer(eMessage.MSG_TutorialHelp14);
		Assert.Equal("BOMB 50/50", Text("Button_Bomb/Label_Gauge"));	// the tutorial charged it
		Tap("Button_Bomb");
		RunUntilHelp(3f);
		// The bomb removed the boss.
		Assert.False(GameObject.Find("BossSpawner").GetComponent<BossSpawner>().Appeared);
		Answer(eMessage.MSG_TutorialHelp13);

		Assert.Equal("RenewalLobbyScene", Application.loadedLevelName);
		Assert.Equal("true", PlayerPrefs.GetString("TutorialDone"));
	}

	[Fact]
	public void EnemyDestroyCompletesAtItsCountOfKills()
	{
		UpToEnemyDestroy();
		for (int i = 0; i < 5; i++)				// kills before the game count for nothing
			TutorialMgr.Get.OnEnemyDestroy();
		EngineDriver.Step();
		Answer(eMessage.MSG_TutorialHelp4);
		// Turned off after the box, once the mission has started counting.
		TutorialCmdHelper.Get.PlayerBullet(false);	// the ship's guns off so only the test's kills count

		// Four kills, one short of the count of 5, so the box must stay closed.
		for (int i = 0; i < 4; i++)
			TutorialMgr.Get.OnEnemyDestroy();
		EngineDriver.Step();
		Assert.Null(GameObject.Find("CommonMessageBox/Box"));

		// The fifth kill completes the mission.
		TutorialMgr.Get.OnEnemyDestroy();
		EngineDriver.Step();
		Answer(eMessage.MSG_TutorialHelp11);
		// Help 5 opens straight after Help 11, with no frame between.
		Answer(eMessage.MSG_TutorialHelp5);
	}
}
