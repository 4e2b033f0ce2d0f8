/*
 * Buys, upgrades and evolves main planes through taps in the hangar and checks the Core balance,
 * the inventory's lock flags and the ship record saved in PlayerPrefs. BootWithCore puts the Core
 * balance in PlayerPrefs before Boot, so each start reads it, and then opens the main plane page
 * that MainPage points into. The last test sends requests straight through QUseNetworkHelper and
 * checks that only the valid one changes any state.
 */
using UnityEngine;
using Xunit;

// A player past the guided steps, in the hangar.
public class UpgradeTests : GameTest
{
	const string MainPage = "MainGrid/ItemPref_MainPlane(Clone)/Grid/";
	const string WeaponRow = "UpgradePanel/Grid_PartsUpgrade/UpgradePartsItem0/";

	void BootWithCore(int core)
	{
		// Both values are written before Boot so that the start reads them; Core is stored as a
		// string.
		PlayerPrefs.SetInt("XinShouStep", 12);
		PlayerPrefs.SetString("Core", core.ToString());
		Boot();
		Tap("Button_MainPlane");
	}

	[Fact]
	public void BuyingAPlanePaysAndKeepsItOwned()
	{
		BootWithCore(600);
		Tap(MainPage + "Slot1");
		Tap("Panel_BuyUpgrade/Button_Buy");
		Assert.Contains("Falcon", Text("CommonMessageBox/Box/Label_Message"));
		Tap("Button_OK");

		// 600 less the price leaves 100, so the plane cost 500.
		Assert.Equal(100, Global.PlayerInfo.Core);
		Assert.False(Global.PlayerInfo.Inventory.FindMainShip(2).IsLocked);
		Assert.True(GameObject.Find(MainPage + "Slot1/Owned").GetComponent<UISprite>().enabled);
		Assert.True(GameObject.Find("Panel_BuyUpgrade/Button_Upgrade").GetComponent<UIButton>().isEnabled);


		Restart();
		Assert.Equal(100, Global.PlayerInfo.Core);
		Assert.False(Global.PlayerInfo.Inventory.FindMainShip(2).IsLocked);
	}

	[Fact]
	public void TooLittleCoreBuysNothingAndOpensTheCoreShop()
	{
		// 499 is one short of that 500, so the purchase fails and the shop opens on its core tab
		// only.
		BootWithCore(499);
		Tap(MainPage + "Slot1");
		Tap("Panel_BuyUpgrade/Button_Buy");
		Tap("Button_OK");
		Tap("Button_OK");

		Assert.Equal(499, Global.PlayerInfo.Core);
		Assert.True(Global.PlayerInfo.Inventory.FindMainShip(2).IsLocked);
		Assert.NotNull(GameObject.Find("BuyStorePanel/Shop/Core"));
		Assert.Null(GameObject.Find("BuyStorePanel/Shop/Crystal"));
	}

	[Fact]
	public void TheWeaponUpgradesToItsLastLevel()
	{
		BootWithCore(1000);
		Tap(MainPage + "Slot0");
		Tap("Panel_BuyUpgrade/Button_Upgrade");
		Assert.Equal("Lv. 1", Text(WeaponRow + "Label_Level"));
		Assert.Equal("100", Text(WeaponRow + "Panel_Level/Label_Core"));

		Tap(WeaponRow + "Button_Upgrade");
		Assert.Equal("Lv. 2", Text(WeaponRow + "Label_Level"));
		// Going from level 1 to 2 costs 100 (1000 to 900) and from level 2 to 3 costs 200 (900 to
		// 700); level 3 shows as MAX and hides the cost panel.
		Assert.Equal(900, Global.PlayerInfo.Core);
		Tap(WeaponRow + "Button_Upgrade");
		Assert.Equal("Lv. MAX", Text(WeaponRow + "Label_Level"));
		Assert.Null(GameObject.Find(WeaponRow + "Panel_Level"));
		Assert.Equal(700, Global.PlayerInfo.Core);
		Assert.Equal("Weapon Lv3 Bomb Lv1 Ability Lv1", Text("NamePanel/Label_level"));

		// A tap at MAX spends nothing and keeps weapon 100103, which is also the WeaponId in the
		// saved record.
		Tap(WeaponRow + "Button_Upgrade");
		Assert.Equal(700, Global.PlayerInfo.Core);
		Assert.Equal(100103, Global.PlayerInfo.CurrentMainShip.Weapon.Id);
		proShipInfo saved = ProtoManager.Instance.ToObj<proShipInfo>(ProtoManager.Instance.StringToBytes(PlayerPrefs.GetString("MainShipInfo0")));
		Assert.Equal(100103, saved.WeaponId);

		Tap("UpgradePanel/Button_Back");
		Assert.Equal(2000f, GameObject.Find("UpgradePanel").transform.localPosition.x, 0);
	}

	[Fact]
	public void APlaneAtMaxLevelEvolves()
	{
		BootWithCore(1000);
		MainShipInfo ship = Global.PlayerInfo.CurrentMainShip;
		// All three parts are set to 100103, the id the weapon test reaches at MAX, so the upgrade
		// page offers evolving.
		ship.Weapon.Id = 100103;
		ship.Bomb.Id = 100103;
		ship.Ability.Id = 100103;
		Tap(MainPage + "Slot0");
		Tap("Panel_BuyUpgrade/Button_Upgrade");

		Assert.Equal("Falcon", Text("Grid_ClassUpgrade/ClassUpgradeItem(Clone)/Label_PlaneName"));
		Tap("Grid_ClassUpgrade/ClassUpgradeItem(Clone)/Panel_Core/Button_Core");
		Assert.Equal("Evolve for 300 core?", Text("CommonMessageBox/Box/Label_Message"));
		Tap("Button_OK");

		// Evolving cost 300 (1000 to 700) and unlocked data id 1002, which shows as owned in slot
		// 1; the card with id 1011 still offers its core purchase.
		Assert.Equal(700, Global.PlayerInfo.Core);
		Assert.False(Global.PlayerInfo.Inventory.FindMainShipByDataId(1002).IsLocked);
		Assert.True(GameObject.Find(MainPage + "Slot1/Owned").GetComponent<UISprite>().enabled);
		Assert.Equal("Already owned", Text("Grid_ClassUpgrade/ClassUpgradeItem(Clone)/Panel_Label/Label_ToolTip"));
		ListItem_PlaneClassUpgrade condor = System.Array.Find(GameObject.FindObjectsOfType(typeof(ListItem_PlaneClassUpgrade)), card => ((ListItem_PlaneClassUpgrade)card)._Id == 1011) as ListItem_PlaneClassUpgrade;
		Assert.True(condor.Panel_Core.activeInHierarchy);
	}

	[Fact]
	public void RequestsThatDoNotHoldChangeNothing()
	{
		BootWithCore(150);
		PlayerInfo info = Global.PlayerInfo;
		QUseNetworkHelper helper = QUseNetworkHelper.Get;

		// Each of these six requests leaves Core, the locks and the levels as they were, which the
		// asserts below check.
		helper.SendUnlockMain(new REQ_UNLOCK_MAIN { flight_idx = 9 });
		helper.SendUnlockMain(new REQ_UNLOCK_MAIN { flight_idx = 3 });
		helper.SendUpgradeMain(new REQ_UPGRADE_MAIN { flight_idx = 1, upgrade_type = 0, upgrade_id = 100103 });
		helper.SendUpgradeMain(new REQ_UPGRADE_MAIN { flight_idx = 1, upgrade_type = 2, upgrade_id = 100202 });
		helper.SendChangeMain(new REQ_CHANGE_MAIN { flight_idx = 1, change_id = 1002 });
		helper.SendUpgradeSub(new REQ_UPGRADE_SUB { flight_idx = 1, upgrade_id = 10102 });

		Assert.Equal(150, info.Core);
		Assert.True(info.Inventory.FindMainShip(3).IsLocked);
		Assert.True(info.Inventory.FindMainShip(2).IsLocked);
		Assert.Equal(100101, info.CurrentMainShip.Weapon.Id);
		Assert.Equal(100101, info.CurrentMainShip.Bomb.Id);
		Assert.Equal(10101, info.Inventory.FindSubShip(1).LevelId);

		// Raising the ability one level goes through and costs 100, taking Core from 150 to 50.
		helper.SendUpgradeMain(new REQ_UPGRADE_MAIN { flight_idx = 1, upgrade_type = 1, upgrade_id = 100102 });
		Assert.Equal(100102, info.CurrentMainShip.Ability.Id);
		Assert.Equal(50, info.Core);
	}
}
