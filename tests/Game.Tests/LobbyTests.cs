/*
 * Exercises the hangar lobby after Boot by tapping its buttons and list slots, then reading
 * labels, button states, Global.PlayerInfo and PlayerPrefs. MainPage is the path prefix of the
 * main-plane list's slots, and ButtonOn reads a button's enabled flag. Restart keeps PlayerPrefs,
 * so what a test picks before it is checked against what the next start loads.
 */
using UnityEngine;
using Xunit;

public class LobbyTests : GameTest
{
	/// <summary>
	/// Slot names such as Slot1 or Slot1/Label_Money are appended to this prefix.
	/// </summary>
	const string MainPage = "MainGrid/ItemPref_MainPlane(Clone)/Grid/";

	bool ButtonOn(string path)
	{
		// A missing path makes Find return null and the call throw.
		return GameObject.Find(path).GetComponent<UIButton>().isEnabled;
	}

	[Fact]
	public void TheMainListPicksPlanesAndBackFallsBackToAnOwnedOne()
	{
		Boot();
		Tap("Button_MainPlane");

		Assert.Null(GameObject.Find("Button_Next"));
		Assert.Equal("500", Text(MainPage + "Slot1/Label_Money"));
		Assert.Equal("Invite friends to unlock this plane.", Text(MainPage + "Slot3/Label_Script"));

		Tap(MainPage + "Slot1");
		Assert.Equal("Name: Falcon", Text("NamePanel/Label_Name"));
		Assert.True(ButtonOn("Panel_BuyUpgrade/Button_Buy"));
		Assert.False(ButtonOn("Panel_BuyUpgrade/Button_Upgrade"));
		// Picking an unowned plane makes it current for viewing; its Buy button is enabled and
		// Upgrade is not.
		Assert.Equal(1002, Global.PlayerInfo.CurrentMainShip.Id);

		Tap("Button_Back");
		// Back falls back to the owned plane 1001 and saves its index as "1" under mainShipIdx.
		Assert.Equal(1001, Global.PlayerInfo.CurrentMainShip.Id);
		Assert.Equal("1", PlayerPrefs.GetString("mainShipIdx"));

		Tap("Button_MainPlane");
		Tap(MainPage + "Slot0");
		Assert.Equal("Name: Sparrow", Text("NamePanel/Label_Name"));
		Assert.False(ButtonOn("Panel_BuyUpgrade/Button_Buy"));
		Assert.True(ButtonOn("Panel_BuyUpgrade/Button_Upgrade"));
		Assert.Equal("Weapon Lv1 Bomb Lv1 Ability Lv1", Text("NamePanel/Label_level"));
	}

	[Fact]
	public void ThePickedOwnedMainPlaneIsCurrentOnTheNextStart()
	{
		// The guided step is set to 12, past the default 3 seen in the guided-step test. The 500
		// core matches Falcon's listed price.
		PlayerPrefs.SetInt("XinShouStep", 12);
		PlayerPrefs.SetString("Core", "500");
		Boot();
		Tap("Button_MainPlane");
		Tap(MainPage + "Slot1");
		Tap("Panel_BuyUpgrade/Button_Buy");
		Tap("Button_OK");
		Tap(MainPage + "Slot0");
		// Switching to Slot0 and back leaves the bought Falcon (1002) as the last pick.
		Tap(MainPage + "Slot1");

		Restart();
		Assert.Equal(1002, Global.PlayerInfo.CurrentMainShip.Id);

		// a locked plane is only looked at
		Tap("Button_MainPlane");
		Tap(MainPage + "Slot2");
		Restart();
		// Looking at the locked Slot2 does not change the saved plane, so 1002 is still current
		// after the restart.
		Assert.Equal(1002, Global.PlayerInfo.CurrentMainShip.Id);
	}

	[Fact]
	public void ADragRecentresTheListOnItsPageAndItsPlane()
	{
		Boot();
		Tap("Button_MainPlane");

		// Drag returns whether anything was there to drag. The run that follows lets the list
		// settle on its centre.
		Assert.True(UICamera.Drag(GameObject.Find(MainPage + "Slot2"), new Vector2(-250f, 0f)));
		EngineDriver.Run(1f);

		Assert.Equal("ItemPref_MainPlane(Clone)", HangarUIManager.Get.GetCenterItem().name);
		Assert.Equal(1001, Global.PlayerInfo.CurrentMainShip.Id);
		Assert.Equal("Name: Sparrow", Text("NamePanel/Label_Name"));
	}

	[Fact]
	public void TheSubListPicksASub()
	{
		Boot();
		Tap("Button_SubPlane");
		Tap("SubGrid/ItemPref_SubPlane(Clone)/Grid/Slot2");

		Assert.Equal(102, Global.PlayerInfo.CurrentSub.Id);
		Assert.Equal("2", PlayerPrefs.GetString("subShipIdx"));
		Assert.True(ButtonOn("Panel_BuyUpgrade/Button_Buy"));
		Assert.StartsWith("Name: ", Text("SubNamePanel/Label_Name"));
	}

	// a list whose grid the scene neither binds nor gives a UIGrid makes its own and fills it
	[Fact]
	public void AListWithoutAGridOfItsOwnMakesOne()
	{
		Boot();
		GameObject main = HangarUIManager.Get.MainGrid, sub = HangarUIManager.Get.SubGrid;
		// DestroyImmediate removes the components at once, before the taps below rebuild the
		// lists.
		Object.DestroyImmediate(main.GetComponent<UIGrid>());
		Object.DestroyImmediate(sub.GetComponent<UIGrid>());
		main.GetComponent<PlaneItemGrid>().RootGrid = null;
		sub.GetComponent<SubPlaneItemGrid>().RootGrid = null;

		Tap("Button_MainPlane");
		Assert.Equal("500", Text(MainPage + "Slot1/Label_Money"));
		Tap("Button_SubPlane");
		Tap("SubGrid/ItemPref_SubPlane(Clone)/Grid/Slot2");
		Assert.Equal(102, Global.PlayerInfo.CurrentSub.Id);
	}

	[Fact]
	public void ThePreviewSwitchesViewAndLoadsTheModel()
	{
		Boot();
		Transform model = GameObject.Find("MainPlaneObject").transform;
		float angle = model.eulerAngles.y;
		EngineDriver.Run(1f);
		// The preview model turns 30 degrees in one second, compared to zero decimal places.
		Assert.Equal(angle + 30f, model.eulerAngles.y, 0);
		Tap("Button_View");

		Assert.Equal("Plane view", Text("Button_View/Label"));
		Assert.True(GameObject.Find("MainPlaneObject").GetComponent<Animation>().IsPlaying("Preview_Rotation0to180"));
		Tap("Button_View");
		Assert.Equal("Fight view", Text("Button_View/Label"));

		Tap("Button_MainPlane");
		Assert.NotNull(GameObject.Find("PlaneAreaSmall/myPlayerShip_Saver_01_Prefeb(Clone)"));
	}

	[Fact]
	public void AGuidedStepTellsItsStoryThenSavesTheStep()
	{
		Boot();
		Assert.Equal(3, XinShouManager.Instance.Step);
		Tap("Button_MainPlane");

		Assert.Equal("This is your hangar. Every plane you own waits here.", Text("JuQingpanel/JuQingBox(Clone)/Message"));
		Tap("JuQingpanel/JuQingBox(Clone)/Button");
		Assert.Equal("Pick a plane from the list to see it.", Text("JuQingpanel/JuQingBox(Clone)/Message"));
		// Mid-story the step is not yet saved; the default argument 3 would also cover a missing
		// key.
		Assert.Equal(3, PlayerPrefs.GetInt("XinShouStep", 3));
		Tap("JuQingpanel/JuQingBox(Clone)/Button");

		Assert.Null(GameObject.Find("JuQingpanel"));
		// Closing the last box removes the panel and saves step 4.
		Assert.Equal(4, PlayerPrefs.GetInt("XinShouStep"));
	}
}
