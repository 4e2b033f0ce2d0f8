/*
 * Boots the game and checks the start state: the default hangar on a first start, the saved values
 * a restart reads back from a PlayerPrefs file, the friends taken from the friend table, and the
 * return to login on logout.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FirstStartGivesTheDefaultHangarAndReachesTheLobby()
	{
		Boot();

		Assert.Equal("RenewalLobbyScene", Application.loadedLevelName);
		PlayerInfo info = Global.PlayerInfo;
		Assert.Equal(1001, info.CurrentMainShip.Id);
		Assert.False(info.CurrentMainShip.IsLocked);
		Assert.Equal(6, info.Inventory.MainShipList.Count);
		// Five of the six main ships start locked, so only the current one, id 1001, is owned.
		Assert.Equal(5, info.Inventory.MainShipList.FindAll(ship => ship.IsLocked).Count);
		Assert.Equal(4, info.Inventory.SubShipList.FindAll(sub => sub.IsLocked).Count);
		Assert.Equal(5, info.GameTicket.Quantity);
		Assert.Equal(0, info.Core);
		Assert.Equal(0, info.Crystal);
		Assert.Equal(info.KakaoToken, Global.AccountInfo.AccessToken);
	}

	[Fact]
	public void NextStartGivesBackWhatWasSaved()
	{
		string file = Path.GetTempFileName();
		// The temp file is deleted at once, so the prefs file starts out absent and Boot is a
		// first start.
		File.Delete(file);
		EngineDriver.UsePlayerPrefsFile(file);
		Boot();
		Global.PlayerInfo.Core = 120;
		// Both scores are above int.MaxValue (2,147,483,647), so the checks after the restart show
		// they are kept as longs.
		Global.PlayerInfo.HighScore = 3000000000L;
		Global.PlayerInfo.RecentScore = 2500000000L;
		// Decodes the record saved under MainShipInfo1, unlocks it and writes it back under the
		// same key; after the restart FindMainShip(2) reports unlocked while FindMainShip(3) stays
		// locked.
		proShipInfo saved = ProtoManager.Instance.ToObj<proShipInfo>(ProtoManager.Instance.StringToBytes(PlayerPrefs.GetString("MainShipInfo1")));
		saved.IsLocked = false;
		PlayerPrefs.SetString("MainShipInfo1", ProtoManager.Instance.BytesToString(ProtoManager.Instance.ToBytes(saved)));

		RestartOn(file);
		File.Delete(file);

		Assert.Equal(120, Global.PlayerInfo.Core);
		Assert.Equal(3000000000L, Global.PlayerInfo.HighScore);
		Assert.Equal(2500000000L, Global.PlayerInfo.RecentScore);
		MainShipInfo ship = Global.PlayerInfo.Inventory.FindMainShip(2);
		Assert.Equal(1002, ship.Id);
		Assert.False(ship.IsLocked);
		Assert.Equal(100201, ship.Weapon.Id);
		Assert.True(Global.PlayerInfo.Inventory.FindMainShip(3).IsLocked);
	}

	[Fact]
	public void FriendsComeFromTheDummyListWithoutThePlayer()
	{
		Boot();

		PlayerInfo info = Global.PlayerInfo;
		int rows = QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.eFriendList).Count;
		// There is one friend fewer than table rows because the player's own row is left out.
		Assert.Equal(rows - 1, info.FriendInfo.FriendDataList.Count);
		Assert.DoesNotContain(info.FriendInfo.FriendDataList, friend => friend.FriendID == info.UserID);
		Assert.False(string.IsNullOrEmpty(info.UserName));
	}

	[Fact]
	public void LogoutGoesBackToLogin()
	{
		Boot();

		QKakaoDummyMgr.Get.SendLogOut();
		EngineDriver.Step();

		Assert.Equal("LoginScene", Application.loadedLevelName);
	}
}
