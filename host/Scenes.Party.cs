using UnityEngine;

// The lobby's party tab: the panel with the children PartyPanel finds by name, its buttons (PartyEventHandler on each,
// called by its own click), the member slots, and the popups (invite with its row prefab, party event, info, enjoy).
public static partial class Scenes
{
	static partial void BuildParty(GameObject root, TopMenuEvent topMenu)
	{

		GameObject party = Child(root, "PartyPanel");
		PartyPanel panel = party.AddComponent<PartyPanel>();

		// no party yet: create one
		GameObject init = Child(party, "PartyInitPanel");
		Tappable(init, "Button_Create").AddComponent<PartyEventHandler>().eventState = PartyEventState.OnPartyCreate;

		// the party: name, comment, the captain's and the member's buttons, the five member slots
		GameObject main = Child(party, "PartyMainPanel");
		Label(main, "Label_PartyName", "");
		Label(main, "Label_InfoMessage", "");
		Tappable(main, "Button_Edit").AddComponent<PartyEventHandler>().eventState = PartyEventState.OnEditPartyMessage;
		Tappable(main, "Button_Disband").AddComponent<PartyEventHandler>().eventState = PartyEventState.OnCancleParty;
		Tappable(main, "Button_Quit").AddComponent<PartyEventHandler>().eventState = PartyEventState.OnOutParty;
		Tappable(main, "Button_PartyRefresh").AddComponent<PartyEventHandler>().eventState = PartyEventState.OnRefresh;
		Button(main, "Button_Event", party, "OnEventClick");
		for (int i = 1; i <= 5; i++)
		{
			GameObject slot = Child(main, "PartyMemberPlane0" + i);
			slot.AddComponent<PartyMemberSlot>();
			Sprite(slot, "EmptySlot", "FORMATION_SLOT_EMPTY");
			Sprite(slot, "Plane", "");
			Sprite(slot, "ImgLeader", "FORMATION_ICO_LEADER");
			Sprite(slot, "ImgAce", "FORMATION_ICO_ACE");
			Label(slot, "Label_Name", "");
		}

		// waiting (blue: invite, find a battle, looking for a rival) or in battle (red: plays and time left); the info
		// and the scores with their gauges
		GameObject sub = Child(main, "SubPanel");
		GameObject blue = Child(sub, "SubPanelBlue");
		Tappable(blue, "Button_Invite").AddComponent<PartyEventHandler>().eventState = PartyEventState.OnOpenIvitePopup;
		Tappable(blue, "Button_FindBattle").AddComponent<PartyEventHandler>().eventState = PartyEventState.OnPartyGameStart;
		Sprite(blue, "ImgFindOtherParty", "FORMATION_IMG_FIND").gameObject.SetActive(false);
		GameObject red = Child(sub, "SubPanelRed");
		Label(red, "Label_RedPanelBattleCount", "");
		Label(red, "Label_RedPanelTime", "");
		GameObject info = Child(sub, "InfoPanel");
		foreach (string name in new string[] { "BestScore", "BestScoreName", "RecordName", "TimeInfo", "WinCount", "WiningCount", "WinRecordName" })
			Label(info, "Label_InfoPanelParty" + name, "");
		GameObject point = Child(sub, "PointPanel");
		foreach (string name in new string[] { "PartyName", "PartyPoint", "RivalName", "RivalPoint", "ScoreInfo" })
			Label(point, "Label_PointPanel" + name, "");
		Sprite(point, "Gauge_MyParty", "FORMATION_GAUGE_PARTY").gameObject.AddComponent<CustomGauge>();
		Sprite(point, "Gauge_Mine", "FORMATION_GAUGE_MINE").gameObject.AddComponent<CustomGauge>();

		// the invite popup: a clipped draggable panel whose grid holds a row a friend
		GameObject invite = Child(party, "PartyInvitePopupPanel");
		invite.AddComponent<UIPanel>().clipRange = new Vector4(0f, -100f, 400f, 400f);
		invite.AddComponent<UIDraggablePanel>();
		invite.AddComponent<PartyInvitePopup>().popupPartyInviteItem = Prefab(BuildInviteItem);
		Label(invite, "Label_PartyInfo_InviteMsg", "");
		Tappable(invite, "Button_Close").AddComponent<PopupMessageBoxContinueEvent>();
		GameObject grid = Child(invite, "PupupInviteGrid");
		grid.AddComponent<UIGrid>().cellHeight = 80f;
		grid.AddComponent<InviteScrollMng>();
		invite.SetActive(false);

		// the party event popup on the first visit, then how to make a party and how to enjoy it
		GameObject eventPopup = Child(party, "PartyEventPopupPanel");
		eventPopup.AddComponent<PartyEventPopup>();
		Label(eventPopup, "Label_PartyEventInfo", "");
		Tappable(eventPopup, "Button_Continue").AddComponent<PopupMessageBoxContinueEvent>().nextPopupName = "PartyInfoPopupPanel";
		eventPopup.SetActive(false);
		GameObject infoPopup = Child(party, "PartyInfoPopupPanel");
		infoPopup.AddComponent<PartyInfoPopup>();
		Tappable(infoPopup, "Button_Continue").AddComponent<PopupMessageBoxContinueEvent>().nextPopupName = "PartyEnjoyPopupPanel";
		infoPopup.SetActive(false);
		GameObject enjoyPopup = Child(party, "PartyEnjoyPopupPanel");
		enjoyPopup.AddComponent<PartyEnjoyPopup>();
		Tappable(enjoyPopup, "Button_Continue").AddComponent<PopupMessageBoxContinueEvent>();
		enjoyPopup.SetActive(false);

		topMenu.Panels[(int)TopMenuEvent.TopMenuPanelType.Panel_Party] = party;
		party.SetActive(false);
	}

	// a friend's row in the invite list: name, photo and Invite; a drag on the row drags the list
	static GameObject BuildInviteItem()
	{
		GameObject row = new GameObject("PopupPartyInviteItem");
		row.AddComponent<BoxCollider>();
		row.AddComponent<UIDragPanelContents>();
		row.AddComponent<PopupPartyInviteItem>();
		Label(row, "Label_Name", "");
		Child(row, "Photo").AddComponent<UITexture>();
		WithUIButton(Tappable(row, "Button_Invite")).AddComponent<PartyEventHandler>().eventState = PartyEventState.OnInvitePartyMember;
		return row;
	}
}
