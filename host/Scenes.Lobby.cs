/*
 * Registration maps the scene name to BuildLobby and each prefab path to a builder. BuildLobby
 * creates the root and its UI camera, then builds the parts in an order the references need. The
 * shop comes before the bottom menu, which holds it. The hangar panel comes before the top menu,
 * whose Panels array holds it. The top menu comes before BuildParty, which receives it.
 * BuildHangar wires the plane grids, buttons, name panels and 3D preview onto one HangarUIManager
 * object, and those buttons send their messages to that object.
 */
using System.Collections.Generic;
using UnityEngine;

// RenewalLobbyScene: the lobby's objects that the scripts look up (by name, path or tag) or bind, and the prefabs it loads.
public static partial class Scenes
{
	/// <summary>
	/// Each name becomes a prefab under Prefabs/myPlanePrefab whose builder makes an empty
	/// GameObject with that name.
	/// </summary>
	static readonly string[] s_planeModels =
	{
		"myPlayerShip_Saver_01_Prefeb", "myPlayerShip_Saver_02_Prefeb", "myPlayerShip_Shooter_01_Prefeb",
		"PlayerShip_SkyWing_01_Prefeb", "PlayerShip_SkyWing_02_Prefeb", "PlayerShip_Huntress_01_Prefeb",
	};

	static partial void RegisterLobby()
	{
		EngineDriver.RegisterScene("RenewalLobbyScene", BuildLobby);
		foreach (string model in s_planeModels)
		{
			string path = "Prefabs/myPlanePrefab/" + model;
			EngineDriver.RegisterPrefab(path, () => new GameObject(model));
		}
		EngineDriver.RegisterPrefab("JuQing/JuQingBox", BuildJuQingBox);
	}

	static void BuildLobby()
	{
		GameObject root = new GameObject("UI Root (2D)");
		GameObject camera = Child(root, "Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<UICamera>();

		// the shops, core and crystal, closed: the boxes and the bottom menu open one through ItemShopPanel, the top menu's
		// Core and Crystal buttons each their own
		GameObject shopPanel = Child(root, "BuyStorePanel");
		ItemShopPanel shop = shopPanel.AddComponent<ItemShopPanel>();
		shop.Shop = Child(shopPanel, "Shop");
		Label(Child(shop.Shop, "Core"), "Label_Title", "Core shop");
		Label(Child(shop.Shop, "Crystal"), "Label_Title", "Crystal shop");
		// Iterating a Transform visits its direct children, so Core and Crystal are both hidden
		// while Shop itself stays active.
		foreach (Transform kind in shop.Shop.transform)
			kind.gameObject.SetActive(false);

		GameObject bottom = Child(root, "CommonBottomMenuPrefab");
		bottom.tag = "UI_CommonBottomMenu";
		CommonBottomMenu bottomMenu = bottom.AddComponent<CommonBottomMenu>();
		bottomMenu.ShopPanel = shop;
		bottomMenu.CoreLabel = Label(bottom, "Label_Core", "");
		bottomMenu.CrystalLabel = Label(bottom, "Label_Crystal", "");
		bottomMenu.StarLabel = Label(bottom, "Label_Star", "");

		GameObject common = Child(root, "CommonPanel");
		common.tag = "CommonPanel";
		// The message box is built under CommonPanel, and its inner Box starts hidden.
		BuildMessageBox(common);

		GameObject hangarPanel = Child(root, "HangarPanel");
		BuildHangar(root, hangarPanel);

		GameObject top = Child(root, "CommonTopMenuPrefab");
		TopMenuEvent topMenu = top.AddComponent<TopMenuEvent>();
		// Only the first of the three entries is set, and the other two stay null.
		topMenu.Panels = new GameObject[] { hangarPanel, null, null };
		// Both tabs send OnTabClick to the top menu's own object.
		foreach (string tab in new string[] { "Panel_Hanger", "Panel_Party" })
			Button(top, tab, top, "OnTabClick");

		BuildParty(root, topMenu);
		BuildLobbyWidgets(root);
	}

	static void BuildMessageBox(GameObject parent)
	{
		GameObject go = Child(parent, "CommonMessageBox");
		CommonMessageBox box = go.AddComponent<CommonMessageBox>();
		box.Box = Child(go, "Box");
		box.MessageLabel = Label(box.Box, "Label_Message", "");
		GameObject input = Child(box.Box, "Input");
		// The collider is what lets NGUI's camera deliver touches to the input.
		input.AddComponent<BoxCollider>();
		box.Input = input.AddComponent<UIInput>();
		box.Input.label = Label(input, "Label", "");
		// OK and NO send their messages to the CommonMessageBox object. Only its inner Box is
		// hidden below, so that object stays active.
		box.ButtonOK = Button(box.Box, "Button_OK", go, "OnClickOK");
		box.ButtonNO = Button(box.Box, "Button_NO", go, "OnClickNO");
		box.Box.SetActive(false);
	}

	static PlaneNamePanel NamePanel(GameObject parent, string name)
	{
		GameObject go = Child(parent, name);
		PlaneNamePanel panel = go.AddComponent<PlaneNamePanel>();
		// All five labels start empty. The three name panels built from this are identical.
		panel.Label_Name = Label(go, "Label_Name", "");
		panel.Label_PlaneType = Label(go, "Label_PlaneType", "");
		panel.Label_Script = Label(go, "Label_Script", "");
		panel.Label_skillScript = Label(go, "Label_skillScript", "");
		panel.Label_level = Label(go, "Label_level", "");
		return panel;
	}

	static HangarPlaneShow PlaneShow(GameObject parent, string name)
	{
		GameObject go = Child(parent, name);
		HangarPlaneShow show = go.AddComponent<HangarPlaneShow>();
		show.MainPlaneTextureSprite = Sprite(go, "MainPlane", "");
		show.SubPlaneTextureSpriteL = Sprite(go, "SubPlaneL", "");
		show.SubPlaneTextureSpriteR = Sprite(go, "SubPlaneR", "");
		return show;
	}

	static void BuildHangar(GameObject root, GameObject panel)
	{
		GameObject managerObject = Child(root, "HangarUIManager");
		HangarUIManager hangar = managerObject.AddComponent<HangarUIManager>();

		// the plane lists: a clipped draggable panel, the grid of pages in it, the arrows and the way back
		hangar.MainBgPanel = Child(panel, "Panel_PlaneList");
		// A single pair of arrows is shared by both grids, and both arrows send OnEventChange to
		// the manager.
		GameObject next = Button(hangar.MainBgPanel, "Button_Next", managerObject, "OnEventChange");
		GameObject prev = Button(hangar.MainBgPanel, "Button_Prev", managerObject, "OnEventChange");
		hangar.MainGrid = PlaneGrid(hangar.MainBgPanel, "MainPlaneScroll", "MainGrid");
		PlaneItemGrid mainGrid = hangar.MainGrid.AddComponent<PlaneItemGrid>();
		mainGrid.RootGrid = hangar.MainGrid;
		// Main plane pages hold 8 slots, and sub plane pages hold 5.
		mainGrid.ItemPref_MainPlane = Prefab(() => BuildPlanePage("ItemPref_MainPlane", 8));
		// This relies on PlaneGrid putting the grid directly under the scroll object that carries
		// the UIDraggablePanel.
		mainGrid.DraggablePanel = hangar.MainGrid.transform.parent.GetComponent<UIDraggablePanel>();
		mainGrid.NextButton = next;
		mainGrid.PrevButton = prev;
		hangar.SubGrid = PlaneGrid(hangar.MainBgPanel, "SubPlaneScroll", "SubGrid");
		SubPlaneItemGrid subGrid = hangar.SubGrid.AddComponent<SubPlaneItemGrid>();
		subGrid.RootGrid = hangar.SubGrid;
		subGrid.ItemPref_SubPlane = Prefab(() => BuildPlanePage("ItemPref_SubPlane", 5));
		subGrid.DraggablePanel = hangar.SubGrid.transform.parent.GetComponent<UIDraggablePanel>();
		subGrid.NextButton = next;
		subGrid.PrevButton = prev;
		// Both grids start hidden.
		hangar.MainGrid.SetActive(false);
		hangar.SubGrid.SetActive(false);
		GameObject back = Child(hangar.MainBgPanel, "Button_Back");
		back.AddComponent<BoxCollider>();
		EventBacktoMain backToMain = back.AddComponent<EventBacktoMain>();
		backToMain.myHangarMgr = managerObject;

		foreach (HangarUIManager.UI_PLANETYPE type in new HangarUIManager.UI_PLANETYPE[] { HangarUIManager.UI_PLANETYPE.MAINPLANE, HangarUIManager.UI_PLANETYPE.SUBPLANE })
		{
			// The loop runs once per type, choosing the button's name from the type. Both buttons
			// get the same two grids.
			GameObject button = Child(panel, type == HangarUIManager.UI_PLANETYPE.MAINPLANE ? "Button_MainPlane" : "Button_SubPlane");
			button.AddComponent<BoxCollider>();
			Event_PlaneChange change = button.AddComponent<Event_PlaneChange>();
			change.type = type;
			change.MainGird = hangar.MainGrid;
			change.SubGird = hangar.SubGrid;
		}

		// Buy and Upgrade, and the name panels
		GameObject buyUpgrade = Child(panel, "Panel_BuyUpgrade");
		hangar.UpgradeAndBuyButton = buyUpgrade.AddComponent<Event_BuyAndUpgrade>();
		// Buy and Upgrade both send EventUpgradeAndBuy to the manager.
		hangar.UpgradeAndBuyButton.PanelMainButton_Buy = WithUIButton(Button(buyUpgrade, "Button_Buy", managerObject, "EventUpgradeAndBuy"));
		hangar.UpgradeAndBuyButton.PanelMainButton_Upgrade = WithUIButton(Button(buyUpgrade, "Button_Upgrade", managerObject, "EventUpgradeAndBuy"));
		hangar.NamePanel = NamePanel(panel, "NamePanel");
		hangar.MainNamePanel = NamePanel(panel, "MainNamePanel");
		hangar.SubNamePanel = NamePanel(panel, "SubNamePanel");

		hangar.UpgradePanel = Child(panel, "UpgradePanel");
		hangar.SubUpgradePanel = Child(panel, "SubUpgradePanel");
		// This runs after both upgrade panels have been set on the manager.
		BuildUpgradePanels(hangar, managerObject);
		hangar.PopUpScript = Child(panel, "PopUpScript");
		GameObject alarm = Child(panel, "PartyAlarmPanel");
		hangar.BattleAlarmPanel = alarm.AddComponent<PartyAlarmPanel>();
		// The sprite starts as FORMATION_ICO_LOSE, and the whole alarm panel starts hidden.
		hangar.BattleAlarmPanel.BattleStateSprite = Sprite(alarm, "BattleState", "FORMATION_ICO_LOSE");
		hangar.BattleAlarmPanel.TitleLabel = Label(alarm, "Label_Title", "");
		hangar.BattleAlarmPanel.JoinLabel = Label(alarm, "Label_Join", "");
		hangar.BattleAlarmPanel.TimeLabel = Label(alarm, "Label_Time", "");
		alarm.SetActive(false);
		// These fields hold the GameObjects, not the HangarPlaneShow components.
		hangar.MainPlaneShow = PlaneShow(panel, "MainPlaneShow").gameObject;
		hangar.HomePlaneShow = PlaneShow(panel, "HomePlaneShow").gameObject;

		// the 3D preview: the big view with its view switch, the small one with the current plane's model
		hangar.m_MainPlaneArea = BuildPlane3D(panel);
		hangar.m_PlaneAreaSmall = Child(panel, "PlaneAreaSmall");
		hangar.m_PlaneAreaSmall.AddComponent<PlaneUIController>();
		// The small preview starts hidden.
		hangar.m_PlaneAreaSmall.SetActive(false);
		hangar.m_Texture = Child(panel, "Texture");
	}

	// a clipped draggable panel holding a grid of pages, centred on the nearest
	static GameObject PlaneGrid(GameObject parent, string panelName, string gridName)
	{
		GameObject scroll = Child(parent, panelName);
		UIPanel clip = scroll.AddComponent<UIPanel>();
		// NGUI's clipRange is centre x, centre y, width and height, so the view is 600 by 400
		// around the panel's origin. The cell width of 600 equals the clip width, which puts page
		// n at x = 600n and shows one page at a time.
		clip.clipRange = new Vector4(0f, 0f, 600f, 400f);
		scroll.AddComponent<UIDraggablePanel>();
		GameObject grid = Child(scroll, gridName);
		UIGrid uiGrid = grid.AddComponent<UIGrid>();
		uiGrid.cellWidth = 600f;
		grid.AddComponent<UICenterOnChild>();
		return grid;
	}

	// a page of plane slots: the page shows the chosen slot; each slot can be tapped, checked and dragged
	static GameObject BuildPlanePage(string name, int slots)
	{
		GameObject page = new GameObject(name);
		PlaneItemUI pageUI = page.AddComponent<PlaneItemUI>();
		// The page marks itself as the parent, and each slot below points myParent back to it.
		pageUI.IsParent = true;
		pageUI.myGrid = Child(page, "Grid");
		// Slots are 70 apart, so in an 8-slot page the first and last are 490 apart.
		pageUI.myGrid.AddComponent<UIGrid>().cellWidth = 70f;
		for (int i = 0; i < slots; i++)
		{
			GameObject slot = Child(pageUI.myGrid, "Slot" + i);
			slot.AddComponent<BoxCollider>();
			// UIDragPanelContents passes a drag that starts on a slot to the draggable panel, so
			// the pages can be scrolled from any slot.
			slot.AddComponent<UIDragPanelContents>();
			slot.AddComponent<UICheckbox>().isChecked = false;
			PlaneItemUI slotUI = slot.AddComponent<PlaneItemUI>();
			slotUI.myParent = page;
			slotUI.ItemTextureSprite = Sprite(slot, "Icon", "");
			slotUI.BackgroundTextureSprite = Sprite(slot, "Background", "");
			slotUI.OwnedTextureSprite = Sprite(slot, "Owned", "FIT_OWNED");
			slotUI.ScriptLabel = Label(slot, "Label_Script", "");
			slotUI.MoneyCountLabel = Label(slot, "Label_Money", "");
			slotUI.MoneyTypeSprite = Sprite(slot, "Money", "");
		}
		return page;
	}

	static GameObject BuildPlane3D(GameObject parent)
	{
		GameObject area = Child(parent, "MainPlaneArea");
		Plane3D plane3D = area.AddComponent<Plane3D>();
		plane3D.MainPlaneList = new List<GameObject>();
		// Main plane prefabs are numbered MainPlane0 to MainPlane5, while sub plane prefabs start
		// at SubPlane1 and end at SubPlane5.
		for (int i = 0; i < 6; i++)
			plane3D.MainPlaneList.Add(Prefab(() => new GameObject("MainPlane" + i)));
		plane3D.SubPlanesList = new List<GameObject>();
		for (int i = 1; i <= 5; i++)
			plane3D.SubPlanesList.Add(Prefab(() => new GameObject("SubPlane" + i)));
		string[] clips = { "Preview_Rotation180to0", "Preview_Rotation0to180" };
		// Each of the six plane objects gets the same two rotation clips through Animated.
		plane3D.MainPlaneObject = Animated(area, "MainPlaneObject", clips);
		plane3D.MainPlaneObject.AddComponent<BoxCollider>();
		plane3D.MainPlaneObject.AddComponent<QSpinUI>();
		plane3D.SubPlaneObject_L = Animated(area, "SubPlaneObject_L", clips);
		plane3D.SubPlaneObject_R = Animated(area, "SubPlaneObject_R", clips);
		plane3D.MainPlane_Stand = Animated(area, "MainPlane_Stand", clips);
		plane3D.MainPlane_Stand.AddComponent<Plane3DAnim>();
		plane3D.SubPlane_Stand_L = Animated(area, "SubPlane_Stand_L", clips);
		plane3D.SubPlane_Stand_R = Animated(area, "SubPlane_Stand_R", clips);
		GameObject camera = Animated(area, "PreviewCamera", new string[] { "Preview_Camera_Down", "Preview_Camera_Up" });
		plane3D.MainCamera = camera.AddComponent<Camera>();
		// The render-to-texture component gets a reference back to Plane3D.
		camera.AddComponent<RenderToTextureModel>().plane3D = plane3D;
		Child(area, "Background").AddComponent<QPlane>().targetMaterial = new Material((Shader)null);

		// the view switch: the checkbox flips first, then Plane3D switches the view
		GameObject view = Child(area, "Button_View");
		view.AddComponent<BoxCollider>();
		view.AddComponent<UICheckbox>().isChecked = false;
		UIButtonMessage message = view.AddComponent<UIButtonMessage>();
		message.target = area;
		message.functionName = "OnActivate";
		Label(view, "Label", "");
		return area;
	}

	static GameObject Animated(GameObject parent, string name, string[] clips)
	{
		GameObject go = Child(parent, name);
		Animation animation = go.AddComponent<Animation>();
		// Each clip is an empty AnimationClip registered under the given name.
		foreach (string clip in clips)
			animation.AddClip(new AnimationClip(), clip);
		return go;
	}

	// the story box: its text, and the button two levels below the story panel
	static GameObject BuildJuQingBox()
	{
		GameObject box = new GameObject("JuQingBox");
		Label(box, "Message", "");
		GameObject button = Child(box, "Button");
		// The collider is what makes the button receive taps.
		button.AddComponent<BoxCollider>();
		button.AddComponent<OnJuQingBtnClick>();
		return box;
	}
}
