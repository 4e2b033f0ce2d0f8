using System;
using UnityEngine;

// The lobby's top menu: one panel a tab; the lobby opens on Global.LobbyPanelType.
public class TopMenuEvent : MonoBehaviour
{
	public enum TopMenuPanelType
	{
		Panel_Hanger,
		Panel_Ranking,
		Panel_Party,
	}

	// the panel of each tab, in TopMenuPanelType's order (the ranking screen isn't in this tree)
	public GameObject[] Panels;

	void Start()
	{
		OnTabChangeRequest(Global.LobbyPanelType);
	}

	// a tab button, named after its panel type
	void OnTabClick(GameObject tab)
	{
		OnTabChangeRequest((TopMenuPanelType)Enum.Parse(typeof(TopMenuPanelType), tab.name));
	}

	void OnTabChangeRequest(TopMenuPanelType type)
	{
		Global.LobbyPanelType = type;
		for (int i = 0; i < Panels.Length; i++)
		{
			if (null != Panels[i])
				NGUITools.SetActive(Panels[i], i == (int)type);
		}
		GameObject panel = Panels[(int)type];
		if (null != panel)
			panel.SendMessage("OnTabActive", SendMessageOptions.DontRequireReceiver);
	}
}
