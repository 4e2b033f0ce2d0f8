using UnityEngine;

// MainGameScene's end of a life: "ContinuePanel" (the plane choice, and the crystal continue "newContinuePanel" under it),
// the crystal shop "BuyStorePanel", "UILoadingView", and the high-score and result windows.
public static partial class Scenes
{
	static partial void BuildGameContinue(GameObject ui)
	{
		// the plane choice: shown by ShowDialog, GO continues with the plane tapped in the grid (Selector/_PDrag/Grid)
		GameObject go = Child(ui, "ContinuePanel");
		ContinueGameDialog dialog = go.AddComponent<ContinueGameDialog>();
		GameObject target = Child(go, "TargetPanel");
		target.SetActive(false);
		dialog.targetPanel = target.AddComponent<UIPanel>();
		dialog.dialogTagInfo = Label(target, "Label_TagInfo", "");
		GameObject selector = Child(target, "Selector");
		ContinuePlaneSelector planeSelector = selector.AddComponent<ContinuePlaneSelector>();
		planeSelector.PlaneName = Label(selector, "Label_PlaneName", "");
		planeSelector.PlaneInfoText = Label(selector, "Label_PlaneInfo", "");
		GameObject grid = PlaneGrid(selector, "_PDrag", "Grid");
		grid.GetComponent<UIGrid>().cellWidth = 120f;
		planeSelector.centerOnChild = grid.GetComponent<UICenterOnChild>();
		ContinueGridController controller = grid.AddComponent<ContinueGridController>();
		controller.targetGrid = grid.GetComponent<UIGrid>();
		controller.centerOnChild = planeSelector.centerOnChild;
		controller.gridItem = Prefab(() =>
		{
			GameObject item = Tappable(null, "ContinueItem");
			item.AddComponent<UIDragPanelContents>();
			item.AddComponent<ContinueGridPlaneItem>().shipImage = Sprite(item, "Sprite_Ship", "");
			Sprite(item, "Background", "3");
			return item;
		});
		dialog.dialogGoMsg = Label(Button(target, "Button_Go", go, "OnRequestContinue"), "Label", "");

		// the crystal continue: 5 crystals continue, close finishes the run; short of crystals its box opens the shop
		GameObject crystal = Child(go, "newContinuePanel");
		crystal.AddComponent<newContinuePanel>();
		Label(crystal, "Label_Message", "Continue for 5 crystals?");
		BuildMessageBox(crystal);
		Tappable(crystal, "Button_Continue").AddComponent<newContinueGameBtnClick>().messageBox = crystal.transform.Find("CommonMessageBox").gameObject;
		Tappable(crystal, "Button_Close").AddComponent<newContinueCloseClick>();
		crystal.SetActive(false);

		// the shop, closed, with the counts the box's OK updates
		GameObject shopPanel = Child(ui, "BuyStorePanel");
		ItemShopPanel shop = shopPanel.AddComponent<ItemShopPanel>();
		shop.Shop = Child(shopPanel, "Shop");
		Label(Child(shop.Shop, "Core"), "Label_Title", "Core shop");
		Label(Child(shop.Shop, "Crystal"), "Label_Title", "Crystal shop");
		shop.Shop.SetActive(false);
		CommonBottomMenu bottom = Child(shopPanel, "CommonBottomMenuPrefab").AddComponent<CommonBottomMenu>();
		bottom.ShopPanel = shop;
		bottom.CoreLabel = Label(bottom.gameObject, "Label_Core", "");
		bottom.CrystalLabel = Label(bottom.gameObject, "Label_Crystal", "");
		bottom.StarLabel = Label(bottom.gameObject, "Label_Star", "");

		GameObject loading = Child(ui, "UILoadingView");
		GameObject view = Label(loading, "Label_Loading", "Loading...").gameObject;
		view.SetActive(false);
		loading.AddComponent<UILoadingView>().View = view;

		ResultWindow(Child(ui, "IngameHighScorePanel").AddComponent<HighScoreHandler>(), "New high score!");
		ResultWindow(Child(ui, "IngameResultPanel").AddComponent<ResultPanelHandler>(), "Result");
	}

	// the run's score, best score and kills; OK returns to the lobby
	static void ResultWindow(ResultPanelHandler handler, string title)
	{
		handler.Window = Child(handler.gameObject, "Window");
		Label(handler.Window, "Label_Title", title);
		handler.ScoreLabel = Label(handler.Window, "Label_Score", "");
		handler.BestScoreLabel = Label(handler.Window, "Label_BestScore", "");
		handler.KillLabel = Label(handler.Window, "Label_Kills", "");
		Button(handler.Window, "Button_OK", handler.gameObject, "OnOK");
		handler.Window.SetActive(false);
	}
}
