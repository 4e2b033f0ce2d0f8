using UnityEngine;

// The lobby's bottom menu: the player's counts, and the shop on the core or crystal tab.
public class CommonBottomMenu : MonoBehaviour
{
	public enum EventType
	{
		Event_CoreBuy,
		Event_CrystalBuy,
	}

	public ItemShopPanel ShopPanel;
	public UILabel CoreLabel;
	public UILabel CrystalLabel;
	public UILabel StarLabel;

	public void OnClickEvent(EventType type)
	{
		ShopPanel.ShowChild();
		ShopPanel.SwitchKindOfItem(type == EventType.Event_CoreBuy ? SHOP_KIND.Core : SHOP_KIND.Crystal);
	}

	public void UpdateCore(int core)
	{
		CoreLabel.text = core.ToString();
	}

	public void UpdateCrystal(int crystal)
	{
		CrystalLabel.text = crystal.ToString();
	}

	public void UpdateStar(int star)
	{
		StarLabel.text = star.ToString();
	}
}
