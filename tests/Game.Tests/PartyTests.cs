/*
 * Drives the party screens through taps on named UI objects and checks the labels they show
 * against the shared Global.GroupInfo, Global.PlayerInfo and PlayerPrefs state. Every test starts
 * with Boot and then CreateParty from the lobby. InviteAll and the invite popup steps need the
 * party main panel that CreateParty leaves open. Restart reloads from the same saved state, so the
 * checks after it show what a party keeps across a new start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PartyTests : GameTest
{
	/// <summary>
	/// Prefix for the common message box's controls; the create, comment and disband prompts all
	/// appear in this box.
	/// </summary>
	const string Box = "CommonMessageBox/Box/";

	// the party tab, then a party of that name through the create box (its question, then the name)
	void CreateParty(string name)
	{
		Tap("Panel_Party");
		Tap("Button_Create");
		Tap(Box + "Button_OK");
		// The result of Type is asserted so that an input which cannot be typed into fails here,
		// not at a later label check.
		Assert.True(UICamera.Type(GameObject.Find(Box + "Input"), name));
		Tap(Box + "Button_OK");
	}

	/// <summary>
	/// Opens the invite popup and invites its first four rows; the second test shows four joined
	/// friends filling member planes 02 to 05, which fills the party. It needs at least four
	/// friends in the list.
	/// </summary>
	void InviteAll()
	{
		Tap("SubPanelBlue/Button_Invite");
		for (int i = 0; i < 4; i++)
			Tap("PopupPartyInviteItem" + i + "/Button_Invite");
	}

	bool ButtonOn(string path)
	{
		// Find returns null for a missing path, so a missing button throws here rather than
		// reading as off.
		return GameObject.Find(path).GetComponent<UIButton>().isEnabled;
	}

	[Fact]
	public void APartyNeedsANameAndMakesThePlayerItsCaptain()
	{
		Boot();
		// An empty name creates no group: the event popup and the init panel's Create button stay
		// up, so the steps below retry by hand.
		CreateParty("");
		Assert.Null(Global.GroupInfo.groupData);
		Assert.Equal("Party battles run every week", Text("PartyEventPopupPanel/Label_PartyEventInfo"));
		Assert.NotNull(GameObject.Find("PartyInitPanel/Button_Create"));

		Tap("Button_Create");
		Assert.Equal("Create a party?", Text(Box + "Label_Message"));
		Tap(Box + "Button_OK");
		Assert.Equal("Enter a party name.", Text(Box + "Label_Message"));
		UICamera.Type(GameObject.Find(Box + "Input"), "Sky Riders Of The North");
		Tap(Box + "Button_OK");

		// The 23-character name is cut to its first 16 characters.
		Assert.Equal("Sky Riders Of Th", Text("PartyMainPanel/Label_PartyName"));
		Assert.Equal("Fly together!", Text("PartyMainPanel/Label_InfoMessage"));
		Assert.Equal("Pilot", Text("PartyMemberPlane01/Label_Name"));
		Assert.NotNull(GameObject.Find("PartyMemberPlane01/ImgLeader"));
		Assert.NotNull(GameObject.Find("PartyMemberPlane02/EmptySlot"));
		// As captain the player gets Disband and no Quit; Invite shows, and Find battle stays
		// hidden until the party is full.
		Assert.NotNull(GameObject.Find("PartyMainPanel/Button_Disband"));
		Assert.Null(GameObject.Find("PartyMainPanel/Button_Quit"));
		Assert.NotNull(GameObject.Find("SubPanelBlue/Button_Invite"));
		Assert.Null(GameObject.Find("SubPanelBlue/Button_FindBattle"));
		// Creating the party also saves its ID under GroupID; disbanding sets it back to empty.
		Assert.NotEqual("", PlayerPrefs.GetString("GroupID"));
	}

	[Fact]
	public void FriendsJoinUntilThePartyIsFullAndItsPlaneUnlocks()
	{
		Boot();
		List<FriendData> friends = Global.PlayerInfo.FriendInfo.FriendDataList;
		// Alice may be sent a party invite: once she is a member her button still goes off
		Global.PlayerInfo.UpdateScoreData(new List<ScoreData> { new ScoreData { Id = friends[0].FriendID, SendGroup = true } });
		CreateParty("Sky Riders");
		Tap("SubPanelBlue/Button_Invite");
		Assert.Equal("Alice", Text("PopupPartyInviteItem0/Label_Name"));
		Tap("PopupPartyInviteItem0/Button_Invite");
		// Only the invited row's button goes off; the next row's button stays on.
		Assert.False(ButtonOn("PopupPartyInviteItem0/Button_Invite"));
		Assert.True(ButtonOn("PopupPartyInviteItem1/Button_Invite"));
		Assert.Equal("Alice", Text("PartyMemberPlane02/Label_Name"));

		// opened again on a reordered list, each row still shows the friend its Invite asks
		friends.Reverse();
		Tap("PartyInvitePopupPanel/Button_Close");
		Tap("SubPanelBlue/Button_Invite");
		Assert.Equal("Dave", Text("PopupPartyInviteItem3/Label_Name"));
		// Row 0's friend has joined already, so rows 1 to 3 are invited here; the last of the four
		// joins into member plane 05.
		for (int i = 1; i < 4; i++)
			Tap("PopupPartyInviteItem" + i + "/Button_Invite");

		Assert.Equal("Dave", Text("PartyMemberPlane05/Label_Name"));
		Assert.Null(GameObject.Find("SubPanelBlue/Button_Invite"));
		Assert.NotNull(GameObject.Find("SubPanelBlue/Button_FindBattle"));

		Tap("Button_Close");
		Tap("Panel_Hanger");
		Tap("Button_MainPlane");
		// The full party unlocks the plane with data id 1102, which is looked up after going
		// through the hangar.
		Assert.False(Global.PlayerInfo.Inventory.FindMainShipByDataId(1102).IsLocked);
	}

	// past 30 friends the list holds 30 rows: a drag up the list loads the next friends into the rows above, a drag back
	// down the earlier friends again
	[Fact]
	public void TheInviteListPagesForwardAndBackOnADrag()
	{
		Boot();
		List<FriendData> friends = Global.PlayerInfo.FriendInfo.FriendDataList;
		for (int i = friends.Count; i < 45; i++)
			friends.Add(new FriendData { FriendID = "friend" + i, szName = "Friend " + i });
		CreateParty("Sky Riders");
		Tap("SubPanelBlue/Button_Invite");
		Assert.Equal("Alice", Text("PopupPartyInviteItem0/Label_Name"));

		// Dragging row 20 up by 300 and then running one second lets the scroll settle; with 45
		// friends, row 0 then holds friend index 30 while row 29 keeps Friend 29.
		Assert.True(UICamera.Drag(GameObject.Find("PopupPartyInviteItem20"), new Vector2(0f, 300f)));
		EngineDriver.Run(1f);
		Assert.Equal("Friend 30", Text("PopupPartyInviteItem0/Label_Name"));
		Assert.Equal("Friend 29", Text("PopupPartyInviteItem29/Label_Name"));

		Assert.True(UICamera.Drag(GameObject.Find("PopupPartyInviteItem20"), new Vector2(0f, -300f)));
		EngineDriver.Run(1f);
		Assert.Equal("Alice", Text("PopupPartyInviteItem0/Label_Name"));
		Assert.Equal("Friend 29", Text("PopupPartyInviteItem29/Label_Name"));
	}

	[Fact]
	public void AFullPartyMeetsALegionAIRivalUntilTheBattleEnds()
	{
		Boot();
		CreateParty("Sky Riders");
		InviteAll();
		Tap("Button_Close");
		Tap("Button_FindBattle");

		// The rival's name must be the AI_Name of some row in the LegionAI table.
		string rival = Text("PointPanel/Label_PointPanelRivalName");
		Assert.Contains(QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.eLegionAI).Values, row => ((QDataLegionAI)row).AI_Name == rival);
		Assert.Equal("(0/30)", Text("SubPanelRed/Label_RedPanelBattleCount"));
		// The pattern accepts two leading values, so a clock tick between the start and the read
		// does not fail the check.
		Assert.Matches("^00:1[78]:", Text("SubPanelRed/Label_RedPanelTime"));
		Assert.Null(GameObject.Find("SubPanelBlue"));

		Restart();
		Assert.Equal("0 players", Text("PartyAlarmPanel/Label_Join"));
		// Moving the end time to five minutes ahead and then stepping one frame refreshes the
		// alarm's countdown.
		Global.GroupInfo.groupData.myEndTime = DateTime.Now.AddMinutes(5);
		EngineDriver.Step();
		Assert.Matches("^00:0[45]:", Text("PartyAlarmPanel/Label_Time"));

		// past its end the battle is over: a loss at 0 to 0
		Global.GroupInfo.groupData.myEndTime = DateTime.Now.AddSeconds(-1);
		Tap("Panel_Party");
		Assert.NotNull(GameObject.Find("SubPanelBlue/Button_FindBattle"));
		Assert.Equal("Win streak 0", Text("InfoPanel/Label_InfoPanelPartyWiningCount"));
		Tap("Panel_Hanger");
		Assert.Null(GameObject.Find("PartyAlarmPanel"));
	}

	[Fact]
	public void ACommentTypedAfterErasingTheOldOneIsThePartysComment()
	{
		Boot();
		CreateParty("Sky Riders");
		Tap("PartyMainPanel/Button_Edit");
		// One backspace per character of the default comment erases it before the new text is
		// typed.
		UICamera.Type(GameObject.Find(Box + "Input"), new string('\b', "Fly together!".Length) + "Fly at dawn");
		Tap(Box + "Button_OK");

		Assert.Equal("Fly at dawn", Global.GroupInfo.groupData.Comment);
		Assert.Equal("Fly at dawn", Text("PartyMainPanel/Label_InfoMessage"));
	}

	[Fact]
	public void TheCommentIsKeptAcrossARestartAndDisbandingEndsTheParty()
	{
		Boot();
		CreateParty("Sky Riders");
		Tap("PartyMainPanel/Button_Edit");
		Assert.Equal("Enter a party comment.", Text(Box + "Label_Message"));
		Assert.Equal("Fly together!", Text(Box + "Input/Label"));
		// Here the old text is cleared by setting the input directly, not by backspaces.
		GameObject.Find(Box + "Input").GetComponent<UIInput>().text = "";
		UICamera.Type(GameObject.Find(Box + "Input"), "Fly at dawn");
		Tap(Box + "Button_OK");
		Assert.Equal("Fly at dawn", Text("PartyMainPanel/Label_InfoMessage"));

		Restart();
		Tap("Panel_Party");
		Assert.Equal("Fly at dawn", Text("PartyMainPanel/Label_InfoMessage"));
		// With a party already in place, the event popup no longer opens on the party tab.
		Assert.Null(GameObject.Find("PartyEventPopupPanel"));

		Tap("PartyMainPanel/Button_Disband");
		Assert.Equal("Disband the party?", Text(Box + "Label_Message"));
		Tap(Box + "Button_OK");
		Assert.Null(Global.GroupInfo.groupData);
		Assert.NotNull(GameObject.Find("PartyInitPanel/Button_Create"));
		Assert.Equal("", PlayerPrefs.GetString("GroupID"));
	}
}
