/*
 * Drives the death-and-continue flow of a run through its UI. Fly starts a run, sets whether the
 * Falcon is locked and adds a Continues recorder to PlayerControlMgr. Die sets the score and opens
 * the continue dialog, with a frame stepped around it. With a plane left, the dialog offers it in
 * a grid; otherwise the crystal continue panel appears. The tests tap buttons, then read labels,
 * saved PlayerPrefs and the player's ship to see what each choice did.
 */
using UnityEngine;
using Xunit;

public class GameContinueTests : GameTest
{
	// what PlayerControlMgr is sent: ContinueGame
	class Continues : MonoBehaviour
	{
		/// <summary>
		/// Counts the ContinueGame messages, so a test can tell whether the run went on.
		/// </summary>
		public int Count;

		void ContinueGame()
		{
			Count++;
		}
	}

	Continues m_continues;

	// a run in Sparrow (Falcon unlocked when asked)
	void Fly(bool falcon)
	{
		StartRun();
		EngineDriver.Step();
		// Locking main ship 2 leaves no plane to offer, and that sends Die to the crystal panel
		// rather than the plane grid.
		Global.PlayerInfo.Inventory.FindMainShip(2).IsLocked = !falcon;
		m_continues = GameObject.Find("PlayerControlMgr").AddComponent<Continues>();
	}

	// the ship is destroyed: PlayerDirection opens the dialog
	void Die(int score)
	{
		Global.PlayerInfo.GameInfo.Score = score;
		EngineDriver.Step();
		GameObject.Find("ContinuePanel").GetComponent<ContinueGameDialog>().ShowDialog();
		EngineDriver.Step();
	}

	[Fact]
	public void ADeathWithAPlaneLeftOffersItAndGoContinuesWithIt()
	{
		Fly(true);
		Global.PlayerInfo.Inventory.FindMainShip(2).Weapon.Id = 100202;	// Falcon's gun at level 2, Sparrow's at 1
		Die(100);
		Assert.Equal("Pick up to 1 planes", Text("TargetPanel/Label_TagInfo"));
		Assert.Equal("plane_1002", GameObject.Find("Grid/ContinueItem(Clone)/Sprite_Ship").GetComponent<UISprite>().spriteName);

		Tap("Button_Go");
		Assert.Equal(1002, Global.PlayerInfo.GameInfo.CurrentMainShip.Id);
		Assert.Equal(1, m_continues.Count);
		Assert.Null(GameObject.Find("TargetPanel"));
		// the sub-weapon of the Falcon that comes in fires at its own gun's level
		SubWeaponEquip sub = GameObject.FindWithTag("Player").GetComponent<SubWeaponEquip>();
		Assert.Equal(2, sub.CurrentBulletLevel);
		// The fire interval follows the table's shot cooldown for plane 1002 at level 2, divided
		// by 100.
		Assert.Equal(QGameDataMgr.Get.FindWeaponAddShotData(1002, 2).ShotCooltime / 100f, sub.fireInterval);
	}

	[Fact]
	public void AFlownPlaneIsRefused()
	{
		Fly(true);
		Die(100);
		// Setting the offered item to the current ship's plane type makes it a plane already
		// flown. Go must refuse it: the ship stays 1001, nothing is sent and the panel stays open.
		GameObject.Find("Grid/ContinueItem(Clone)").GetComponent<ContinueGridPlaneItem>().planeType = Global.PlayerInfo.CurrentMainShip.Detail.PlaneType;

		Tap("Button_Go");
		Assert.Equal(1001, Global.PlayerInfo.GameInfo.CurrentMainShip.Id);
		Assert.Equal(0, m_continues.Count);
		Assert.NotNull(GameObject.Find("TargetPanel"));
	}

	[Fact]
	public void WithNoChoiceLeftClosingTheCrystalContinueFinishesTheRunAndABestIsKept()
	{
		Fly(false);
		Global.PlayerInfo.GameInfo.ShootingDown = 7;
		Global.PlayerInfo.GameInfo.TakeCore = 30;
		// 1000 beats the saved best, which opens the high-score window. The kill and core counts
		// set above are what the window and PlayerPrefs report.
		Die(1000);
		Tap("newContinuePanel/Button_Close");
		Assert.Null(GameObject.Find("newContinuePanel"));
		Assert.Equal("New high score!", Text("IngameHighScorePanel/Window/Label_Title"));
		Assert.Equal("1000", Text("IngameHighScorePanel/Window/Label_BestScore"));
		Assert.Equal("7", Text("IngameHighScorePanel/Window/Label_Kills"));
		Assert.Equal("1000", PlayerPrefs.GetString("HighScore"));
		Assert.Equal("1001", PlayerPrefs.GetString("HighScoreFlight"));
		Assert.Equal("7", PlayerPrefs.GetString("TotalKill"));
		Assert.Equal("30", PlayerPrefs.GetString("TotalCore"));
		// The achievement record is stored as a string that ProtoManager decodes back to its
		// object, whose total core matches the 30 taken.
		Assert.Equal(30, ProtoManager.Instance.ToObj<proChengJiuInfo>(ProtoManager.Instance.StringToBytes(PlayerPrefs.GetString("ChengJiuInfo"))).CurrentTotalCore);
		Assert.True(float.Parse(PlayerPrefs.GetString("maxGameTime")) > 0f);

		Tap("IngameHighScorePanel/Window/Button_OK");
		Assert.Equal("RenewalLobbyScene", Application.loadedLevelName);

		// a second run with a lower score: the result window, the best kept
		Tap("Button_EventStart");
		Die(400);
		Tap("newContinuePanel/Button_Close");
		Assert.Null(GameObject.Find("IngameHighScorePanel/Window"));
		Assert.Equal("400", Text("IngameResultPanel/Window/Label_Score"));
		Assert.Equal("1000", Text("IngameResultPanel/Window/Label_BestScore"));
		Assert.Equal("1000", PlayerPrefs.GetString("HighScore"));
		Assert.Equal("400", PlayerPrefs.GetString("RecentScore"));
	}

	[Fact]
	public void TheCrystalContinuePaysFiveCrystals()
	{
		Fly(false);
		// Five crystals is the exact price, so no shortage box shows and the continue leaves 0
		// saved.
		Global.PlayerInfo.Crystal = 5;
		Die(100);
		Assert.Null(GameObject.Find("newContinuePanel/CommonMessageBox/Box"));
		Tap("newContinuePanel/Button_Continue");
		Assert.Equal("0", PlayerPrefs.GetString("Crystal"));
		Assert.Equal(1, m_continues.Count);
		Assert.Null(GameObject.Find("newContinuePanel"));
	}

	[Fact]
	public void ShortOfCrystalsTheBoxOpensTheCrystalShop()
	{
		Fly(false);
		// One short of the price, Continue opens the message box instead of continuing, and the
		// box's OK goes to the crystal shop.
		Global.PlayerInfo.Crystal = 4;
		Die(100);
		Tap("newContinuePanel/Button_Continue");
		Assert.Equal("宝石不足，请先去商城购买宝石", Text("newContinuePanel/CommonMessageBox/Box/Label_Message"));

		Tap("newContinuePanel/CommonMessageBox/Box/Button_OK");
		Assert.Equal("Crystal shop", Text("BuyStorePanel/Shop/Crystal/Label_Title"));
		Assert.Null(GameObject.Find("BuyStorePanel/Shop/Core"));
		Assert.Equal("4", Text("CommonBottomMenuPrefab/Label_Crystal"));
		Assert.Equal("5", Text("CommonBottomMenuPrefab/Label_Star"));
		Assert.Equal(0, m_continues.Count);
	}
}
