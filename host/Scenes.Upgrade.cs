/*
 * Builds the hangar's main and sub upgrade panels in code. Each panel is moved off screen, gets
 * its title, progress and Back/Change widgets through UpgradePanelLabels, then a grid of part rows
 * (three on the main panel, one on the sub) and a class-upgrade panel. Created widgets go straight
 * into the fields of the panel and row components. Card and row scripts receive their clicks by
 * UIButtonMessage on the objects named here.
 */
using UnityEngine;

// The lobby's upgrade panels (parts rows and class-upgrade cards), off screen until the hangar slides them in.
public static partial class Scenes
{
	/// <summary>
	/// Local X that UpgradePanelLabels gives each panel; the panel's y and z become zero.
	/// </summary>
	const float OffScreenX = 2000f;

	static void BuildUpgradePanels(HangarUIManager hangar, GameObject managerObject)
	{
		PartsUpgradePanel parts = hangar.UpgradePanel.AddComponent<PartsUpgradePanel>();
		// The out arguments write each created widget directly into the matching field of the
		// parts panel, so these fields are set before the grid is built.
		UpgradePanelLabels(hangar.UpgradePanel, managerObject, out parts.Label_Title, out parts.Sprite_TitleImg, out parts.Label_ProgressBar, out parts.ProgressBar, out parts.Label_ProgressTitle);
		GameObject grid = Child(hangar.UpgradePanel, "Grid_PartsUpgrade");
		// Rows are named UpgradePartsItem0 to UpgradePartsItem2; the sub panel below gets only
		// UpgradePartsItem0.
		for (int i = 0; i < 3; i++)
			UpgradeRow(grid, "UpgradePartsItem" + i);
		ClassPanel(hangar.UpgradePanel);

		SubPartsUpgradePanel sub = hangar.SubUpgradePanel.AddComponent<SubPartsUpgradePanel>();
		UpgradePanelLabels(hangar.SubUpgradePanel, managerObject, out sub.Label_Title, out sub.Sprite_TitleImg, out sub.Label_ProgressBar, out sub.ProgressBar, out sub.Label_ProgressTitle);
		// The sub panel gets its own Grid_PartsUpgrade holding a single row with the same name as
		// the main panel's first row.
		UpgradeRow(Child(hangar.SubUpgradePanel, "Grid_PartsUpgrade"), "UpgradePartsItem0");
		ClassPanel(hangar.SubUpgradePanel);
	}

	/// <summary>
	/// Shared by both panels: the out parameters return the title, progress label, slider and
	/// progress title; Back sends OnBackSceneEvent to managerObject.
	/// </summary>
	static void UpgradePanelLabels(GameObject panel, GameObject managerObject, out UILabel title, out UISprite titleImg, out UILabel progress, out UISlider progressBar, out UILabel progressTitle)
	{
		// This replaces the whole local position, so any earlier y or z is lost.
		panel.transform.localPosition = new Vector3(OffScreenX, 0f, 0f);
		title = Label(panel, "Label_Title", "");
		titleImg = Sprite(panel, "Sprite_TitleImg", "");
		progress = Label(panel, "Label_ProgressBar", "");
		progressBar = Child(panel, "ProgressBar").AddComponent<UISlider>();
		progressTitle = Label(panel, "Label_ProgressTitle", "");
		Button(panel, "Button_Back", managerObject, "OnBackSceneEvent");
		// WithUIButton adds a UIButton whose tween target is a new Background sprite.
		WithUIButton(Tappable(panel, "Button_Change")).AddComponent<Event_ClassUpgrade>();
	}

	// a part's row: name, levels, cost and its Upgrade button
	static void UpgradeRow(GameObject grid, string name)
	{
		GameObject go = Child(grid, name);
		// Each field of the row component is filled as its child is created.
		ListItem_Upgrade row = go.AddComponent<ListItem_Upgrade>();
		row.Label_Name = Label(go, "Label_Name", "");
		row.Label_Script = Label(go, "Label_Script", "");
		row.Sprite_Icon = Sprite(go, "Sprite_Icon", "");
		row.Label_Level = Label(go, "Label_Level", "");
		row.Panel_Level = Child(go, "Panel_Level");
		// The next-level and core labels sit under Panel_Level, not directly under the row.
		row.Label_NextLevel = Label(row.Panel_Level, "Label_NextLevel", "");
		row.Label_Core = Label(row.Panel_Level, "Label_Core", "");
		// The click sends UpgradeClick to the row object itself, where ListItem_Upgrade lives.
		GameObject button = WithUIButton(Button(go, "Button_Upgrade", go, "UpgradeClick"));
		Label(button, "Label", "Upgrade");
		row.UpgradeButtonTM = button.transform;
	}

	// the class-upgrade cards' place, their arrows and the close button
	static void ClassPanel(GameObject panel)
	{
		// Added to the same object as the parts component, so each upgrade panel carries both
		// scripts.
		ClassUpgradePanel classPanel = panel.AddComponent<ClassUpgradePanel>();
		classPanel.RootGrid = Child(panel, "Grid_ClassUpgrade");
		// Cards come from BuildClassUpgradeItem, made once into a prefab through
		// EngineDriver.BuildPrefab.
		classPanel.ClassUpgradeItemPrefab = Prefab(BuildClassUpgradeItem);
		classPanel.SingleArrow = Child(panel, "SingleArrow");
		Sprite(classPanel.SingleArrow, "Sprite_Icon", "");
		classPanel.DoubleArrow = Child(panel, "DoubleArrow");
		Sprite(classPanel.DoubleArrow, "Sprite_Icon", "");
		classPanel.L_RenderToTextureCamera = Child(panel, "L_Camera").AddComponent<Camera>();
		classPanel.R_RenderToTextureCamera = Child(panel, "R_Camera").AddComponent<Camera>();
		// The close button sends CloseEvent back to the panel itself.
		Button(panel, "Button_CloseClass", panel, "CloseEvent");
	}

	// a class-upgrade card: the target plane, its price and the core button, or a tooltip saying why not
	static GameObject BuildClassUpgradeItem()
	{
		// Created without a parent; Prefab turns it into the card template.
		GameObject go = new GameObject("ClassUpgradeItem");
		ListItem_PlaneClassUpgrade card = go.AddComponent<ListItem_PlaneClassUpgrade>();
		card.Label_PlaneName = Label(go, "Label_PlaneName", "");
		card.Label_Class = Label(go, "Label_Class", "");
		card.Label_SkillScript = Label(go, "Label_SkillScript", "");
		card.SlicedSprite_Bg = Child(go, "SlicedSprite_Bg").AddComponent<UISlicedSprite>();
		card.PlaneTexture = Sprite(go, "PlaneTexture", "");
		card.Sprite_HaveMark = Sprite(go, "Sprite_HaveMark", "").gameObject;
		card.Sprite_RenderTexture = Child(go, "Sprite_RenderTexture");
		card.Sprite_RenderTexture.AddComponent<QRenderToTexture>();
		card.Panel_Core = Child(go, "Panel_Core");
		card.Label_Core = Label(card.Panel_Core, "Label_Core", "");
		// The core button lives under Panel_Core but sends OnClassUpgrade_Core to the card root.
		card.ClassUpgradeButton_Core = WithUIButton(Button(card.Panel_Core, "Button_Core", go, "OnClassUpgrade_Core"));
		card.Panel_Label = Child(go, "Panel_Label");
		// The tooltip label is not stored on the card; only its Panel_Label parent is.
		Label(card.Panel_Label, "Label_ToolTip", "");
		return go;
	}
}
