using UnityEngine;

// The lobby's and HUD's small parts, placed in the lobby built so far (root: "UI Root (2D)"): the currency buttons, the
// level and friendship gauges, the options, the locked button, the hangar's gauges and stars, the texts, the FPS label,
// last week's rank, the letterbox and the device ids; and the placeholder prefabs they load.
public static partial class Scenes
{
	static partial void BuildLobbyWidgets(GameObject root)
	{
		EngineDriver.RegisterPrefab("Prefabs/DebuggingPanel", BuildDebuggingPanel);

		// the shops the currency buttons open, with the shop's message box
		GameObject shop = root.GetComponentInChildren<ItemShopPanel>().Shop;
		GameObject shopBox = Child(shop, "ShopMessageBox");

		// the top menu: Core and Crystal, level, friendship, options, a time-locked button
		GameObject top = Global.UtilFunction.GetChild(root, "CommonTopMenuPrefab");
		GameObject core = Tappable(top, "Button_Core");
		Label(core, "Label", "");
		CoreEventHandler coreHandler = core.AddComponent<CoreEventHandler>();
		coreHandler.CoreShop = shop.transform.Find("Core").gameObject;
		coreHandler.CoreShopMessageBox = shopBox;
		GameObject crystal = Tappable(top, "Button_Crystal");
		Label(crystal, "Label", "");
		CrystalEventHandler crystalHandler = crystal.AddComponent<CrystalEventHandler>();
		crystalHandler.CrytalShop = shop.transform.Find("Crystal").gameObject;
		crystalHandler.CrytalShopMsgBox = shopBox;

		GameObject level = Child(top, "LevelInfo");
		Label(level, "Exp", "");
		Label(level, "Level", "");
		Child(level, "ExpGauge").AddComponent<UISlider>();
		level.AddComponent<LevelInfo>().root = level;

		GameObject friendship = Child(top, "FriendShipScore");
		FriendShipScoreScript friendshipScore = friendship.AddComponent<FriendShipScoreScript>();
		friendshipScore.m_uidSlider = Child(friendship, "Gauge").AddComponent<UISlider>();
		friendshipScore.m_labelText = Label(friendship, "Label", "");

		GameObject common = Global.UtilFunction.GetChild(root, "CommonPanel");
		GameObject setup = Child(common, "SetupPanel");
		SetupPanel setupPanel = setup.AddComponent<SetupPanel>();
		setupPanel.Options = new UICheckbox[3];
		for (int i = 0; i < setupPanel.Options.Length; i++)
			setupPanel.Options[i] = Tappable(setup, "Option" + (i + 1)).AddComponent<UICheckbox>();
		setup.SetActive(false);
		Tappable(top, "Button_Option").AddComponent<OptionSetEventHandler>().setup = setup;

		GameObject refresh = WithUIButton(Tappable(top, "Button_Refresh"));
		refresh.AddComponent<ButtonTimeLocker>();

		// the bottom menu: the start of a run (the hangar's OnStartEvent); its handler's test box stays unbound
		GameObject bottom = Global.UtilFunction.GetChild(root, "CommonBottomMenuPrefab");
		Button(bottom, "Button_EventStart", Global.UtilFunction.GetChild(root, "HangarUIManager"), "OnStartEvent").AddComponent<EventStartHandler>();

		// the hangar: the current plane's part gauges, the price and level panel, the stars, its slide between panels
		GameObject hangar = Global.UtilFunction.GetChild(root, "HangarPanel");
		WidgetChild(hangar, "Gauge_Weapon", typeof(UIFilledSprite), typeof(FillSprite1));
		WidgetChild(hangar, "Gauge_Bomb", typeof(UIFilledSprite), typeof(FillSprite2));
		WidgetChild(hangar, "Gauge_Ability", typeof(UIFilledSprite), typeof(FillSprite3));
		GameObject price = Child(hangar, "MainPriceAndLevelPanel");
		MainPriceAndLevelPanel pricePanel = price.AddComponent<MainPriceAndLevelPanel>();
		pricePanel.Label_Level = Label(price, "Label_Level", "");
		pricePanel.Label_Price = Label(price, "Label_Price", "");
		pricePanel.Label_PriceName = Label(price, "Label_PriceName", "");
		pricePanel.Sprite_Core = Sprite(price, "Sprite_Core", "COM_ICO_GOLD").gameObject;
		GameObject starPanel = Child(hangar, "StarPanel");
		starPanel.AddComponent<UIPanel>();
		GameObject stars = Child(starPanel, "StarSlot");
		stars.AddComponent<UIGrid>().cellWidth = 40f;
		StarSlot starSlot = stars.AddComponent<StarSlot>();
		starSlot.RootGrid = stars;
		starSlot.ItemPref = Prefab(() => Sprite(null, "Star", "COM_ICO_STAR").gameObject);
		hangar.AddComponent<TweenHangarPanel>();

		// the HUD's texts and the FPS label
		GameObject hud = Child(root, "HUD");
		Label(hud, "Label_Coin", "").gameObject.AddComponent<CoinText>();
		Label(hud, "Label_Core", "").gameObject.AddComponent<CoreText>();
		Label(hud, "Label_Fps", "").gameObject.AddComponent<HudLabelFps>();

		// the lobby's own scripts: the last game's info cleared, last week's rank, the letterbox, the device ids
		Child(root, "InitPlaneInfo").AddComponent<InitPlaneInfo>();
		Child(root, "LastWeekRankChecker").AddComponent<LastWeekRankChecker>().LastWeekPanel = Prefab(() => BlankPanel("LastWeekPanel"));
		Child(root, "ResolutionMgr").AddComponent<ResolutionMgr>().m_objBackScissor = Prefab(() => new GameObject("BackScissor", typeof(Camera)));
		GameObject ids = Child(root, "SystemSubHelper");
		ids.AddComponent<SystemSubHelper>();
		Child(ids, "GUIId").AddComponent<GUIText>();
		Child(ids, "GUIMacAdress").AddComponent<GUIText>();
	}

	static GameObject WidgetChild(GameObject parent, string name, params System.Type[] components)
	{
		GameObject go = Child(parent, name);
		foreach (System.Type type in components)
			go.AddComponent(type);
		return go;
	}

	// a blank NGUI panel
	static GameObject BlankPanel(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<UIPanel>();
		return go;
	}

	// Preloader.DebuggingPanel: the on-screen log, tagged "Logger", its text on a label below it
	static GameObject BuildDebuggingPanel()
	{
		GameObject go = BlankPanel("DebuggingPanel");
		go.tag = "Logger";
		go.AddComponent<Logger>();
		Label(go, "Label", "");
		return go;
	}
}
