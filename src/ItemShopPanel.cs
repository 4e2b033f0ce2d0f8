using UnityEngine;

// The shop: ShowChild opens it, SwitchKindOfItem shows the tab of that kind (a child of Shop named after it).
// No purchase is called anywhere in this tree: the shop buys nothing.
public class ItemShopPanel : MonoBehaviour
{
	public GameObject Shop;

	public void ShowChild()
	{
		NGUITools.SetActive(Shop, true);
	}

	public void SwitchKindOfItem(SHOP_KIND kind)
	{
		foreach (Transform tab in Shop.transform)
			NGUITools.SetActive(tab.gameObject, tab.name == kind.ToString());
	}
}
