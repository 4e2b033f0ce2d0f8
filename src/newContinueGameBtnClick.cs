/*
 * A button that pays 5 crystals for a continue. With enough crystals, it deducts them, closes the
 * parent's newContinuePanel and sends ContinueGame to PlayerControlMgr. Otherwise it shows a
 * message saying crystals are short, and the box's callback opens the store on the crystal tab.
 */
using UnityEngine;

/// <summary>
/// newContinueGameBtnClick
/// </summary>
public class newContinueGameBtnClick : MonoBehaviour
{
    public GameObject messageBox;

    public newContinueGameBtnClick()
    {

    }

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // Exactly 5 is enough. For example, 7 crystals leave 2, while 4 triggers the message.
        if (Global.PlayerInfo.Crystal >= 5)
        {
            Global.PlayerInfo.Crystal -= 5;
            base.transform.parent.GetComponent<newContinuePanel>().Close();
            GameObject.Find("PlayerControlMgr").SendMessage("ContinueGame");
        }
        else
        {
            messageBox.GetComponent<CommonMessageBox>().SendMsg("宝石不足，请先去商城购买宝石", CommonMessageBox.MessageType.Message_OK, OnResOK);
        }
    }

    /// <summary>
    /// Runs for the box's callback, whatever its argument. It shows the BuyStorePanel, switches it
    /// to crystals, and refreshes the bottom menu's core, crystal and ticket counts.
    /// </summary>
    void OnResOK(bool bTrue)
    {
        // 항상 구매하러 감
        GameObject.Find("BuyStorePanel").GetComponent<ItemShopPanel>().ShowChild();
        GameObject.Find("BuyStorePanel").GetComponent<ItemShopPanel>().SwitchKindOfItem(SHOP_KIND.Crystal);
        GameObject.Find("BuyStorePanel").transform.FindChild("CommonBottomMenuPrefab").GetComponent<CommonBottomMenu>().UpdateCore(Global.PlayerInfo.Core);
        GameObject.Find("BuyStorePanel").transform.FindChild("CommonBottomMenuPrefab").GetComponent<CommonBottomMenu>().UpdateCrystal(Global.PlayerInfo.Crystal);
        GameObject.Find("BuyStorePanel").transform.FindChild("CommonBottomMenuPrefab").GetComponent<CommonBottomMenu>().UpdateStar(Global.PlayerInfo.GameTicket.Quantity);
    }


}
