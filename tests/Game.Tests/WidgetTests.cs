/*
 * Boots to the lobby and checks its small parts in turn: the core button and its shop, a
 * time-locked button, the star slot, the camera boxing for each screen shape, the logger panel and
 * the weekly panel. Screen size and the PlayerPrefs file are set before Boot because the start
 * reads them, and each one is restored or deleted in a finally block.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The lobby's and HUD's small parts, as the lobby holds them.
public class WidgetTests : GameTest
{
	[Fact]
	public void CoreButtonFollowsCoreAndOpensTheShop()
	{
		Boot();
		// One frame lets the label pick up the current Core, and so does the frame after Core
		// changes.
		EngineDriver.Step();
		GameObject button = GameObject.Find("Button_Core");
		UILabel label = button.transform.FindChild("Label").GetComponent<UILabel>();
		Assert.Equal("0", label.text);

		Global.PlayerInfo.Core = 250;
		EngineDriver.Step();
		Assert.Equal("250", label.text);

		CoreEventHandler handler = button.GetComponent<CoreEventHandler>();
		Assert.True(UICamera.Tap(button));
		Assert.True(handler.CoreShop.activeInHierarchy);
		Assert.False(handler.CoreShopMessageBox.activeInHierarchy);
	}

	[Fact]
	public void LockedButtonIsReleasedAfterLockTime()
	{
		Boot();
		EngineDriver.Step();
		GameObject button = GameObject.Find("Button_Refresh");
		float lockTime = button.GetComponent<ButtonTimeLocker>().lockTime;

		Assert.True(UICamera.Tap(button));
		Assert.False(button.GetComponent<UIButton>().isEnabled);
		// One second before lockTime ends, the tap is refused and Tap returns false; the 1.1
		// seconds that follow pass the end.
		EngineDriver.Run(lockTime - 1f);
		Assert.False(UICamera.Tap(button));
		EngineDriver.Run(1.1f);
		Assert.True(button.GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void StarSlotHoldsItsStarsInTheGrid()
	{
		Boot();
		StarSlot slot = (StarSlot)GameObject.FindObjectOfType(typeof(StarSlot));
		Assert.Equal(slot.ItemCount, slot.transform.childCount);

		slot.AddItem();
		Assert.Equal(slot.ItemCount + 1, slot.transform.childCount);
		slot.DelItem();
		Assert.Equal(slot.ItemCount, slot.transform.childCount);
		slot.DelAllItem();
		Assert.Equal(0, slot.transform.childCount);

		// stars held in a grid of their own are the ones taken away
		GameObject grid = new GameObject("Stars", typeof(UIGrid));
		grid.transform.parent = slot.transform.parent;
		slot.RootGrid = grid;
		slot.AddItem();
		slot.AddItem();
		slot.DelItem();
		// Two stars added and one removed leave one star in the new grid.
		Assert.Equal(1, grid.transform.childCount);
		slot.DelAllItem();
		Assert.Equal(0, grid.transform.childCount);
	}

	// a screen wider than 2:3 gets bars left and right, a taller one above and below
	[Theory]
	[InlineData(1280, 960, 0.25f, 0f, 0.5f, 1f, 0f, 0f, 0.25f, 1f, 0.75f, 0f)]
	[InlineData(640, 1920, 0f, 0.25f, 1f, 0.5f, 0f, 0f, 1f, 0.25f, 0f, 0.75f)]
	public void CamerasAreBoxedToTwoByThree(int width, int height, float x, float y, float w, float h, float barX, float barY, float barW, float barH, float bar2X, float bar2Y)
	{
		// For 1280 x 960, a 2:3 box 960 high is 640 wide, half the width, so the camera spans 0.25
		// to 0.75 with 0.25-wide bars on each side; for 640 x 1920 the box is 960 high and is
		// placed the same way vertically.
		Screen.width = width;
		Screen.height = height;
		try
		{
			Boot();
		}
		finally
		{
			// Restored even if Boot throws, so later tests see the 640 x 960 default.
			Screen.width = 640;
			Screen.height = 960;
		}

		Assert.Equal(new Rect(x, y, w, h), GameObject.Find("UI Root (2D)/Camera").camera.rect);
		Camera[] bars = Array.FindAll(Camera.allCameras, cam => cam.name == "BackScissor(Clone)");
		Assert.Equal(2, bars.Length);
		Assert.Equal(new Rect(barX, barY, barW, barH), bars[0].rect);
		Assert.Equal(new Rect(bar2X, bar2Y, barW, barH), bars[1].rect);
	}

	[Fact]
	public void LoggerShowsTheLinesThenFades()
	{
		Boot();
		// The pool, a RootPanel-tagged panel and a Preloader holding the debugging panel are set
		// up before the step; the logger panel is then found under that RootPanel.
		new GameObject("Prefabs").AddComponent<SpawnPool>();
		new GameObject("Panel").tag = "RootPanel";
		new GameObject("Preloader").AddComponent<Preloader>().DebuggingPanel = (GameObject)Resources.Load("Prefabs/DebuggingPanel");
		EngineDriver.Step();

		Logger.Log("hello");
		Logger.Log("world");
		EngineDriver.Step();
		GameObject panel = GameObject.FindGameObjectWithTag("Logger");
		Assert.Equal("RootPanel", panel.transform.parent.tag);
		Assert.Equal("1 hello" + Environment.NewLine + "2 world" + Environment.NewLine, panel.GetComponentInChildren<UILabel>().text);
		Assert.True(panel.GetComponent<UIPanel>().enabled);

		// The panel turns off once visibleTime has passed.
		EngineDriver.Run(panel.GetComponent<Logger>().visibleTime + 0.1f);
		Assert.False(panel.GetComponent<UIPanel>().enabled);

		Logger.Log("again");
		EngineDriver.Step();
		Assert.Single(GameObject.FindGameObjectsWithTag("Logger"));
		// The numbering carries on at 3 while the earlier lines are gone from the label, and the
		// same panel is reused.
		Assert.Equal("3 again" + Environment.NewLine, panel.GetComponentInChildren<UILabel>().text);
	}

	[Fact]
	public void LastWeekPanelOnTheFirstLoginOfAWeekOnly()
	{
		string file = Path.GetTempFileName();
		File.Delete(file);
		try
		{
			EngineDriver.UsePlayerPrefsFile(file);
			// A last login eight days back makes this start the first of its week; the restart on
			// the same file is a second login in that week.
			PlayerPrefs.SetString("m_LastLoginDataForLong", DateTime.Now.AddDays(-8).Ticks.ToString());
			Boot();
			EngineDriver.Step();
			Assert.NotNull(GameObject.FindWithTag("CommonPanel").transform.FindChild("LastWeekPanel(Clone)"));

			RestartOn(file);
			EngineDriver.Step();
			Assert.Null(GameObject.FindWithTag("CommonPanel").transform.FindChild("LastWeekPanel(Clone)"));
		}
		finally
		{
			File.Delete(file);
		}
	}
}
