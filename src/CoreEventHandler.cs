using UnityEngine;

/// <summary>
/// Shows the player's Core on the child Label and opens the core shop on click.
/// </summary>
public class CoreEventHandler : MonoBehaviour
{
    private int CoreMoney;
    public GameObject CoreShop;
    public GameObject CoreShopMessageBox;

    // Use this for initialization
    void Start()
    {
        UpdateCoreLabel();
    }

    // Update is called once per frame
    void Update()
    {
        // 보유재화량 갱신
        if (Global.PlayerInfo.Core != CoreMoney )
        {
            UpdateCoreLabel();
        }
    }

    void UpdateCoreLabel()
    {
        // 재화 판매창에 Core 텍스트 레이블 갱신
        Transform labelChild = gameObject.transform.FindChild("Label");
        UILabel coreLabel = labelChild.GetComponent<UILabel>();
        PlayerInfo info = Global.PlayerInfo;
        coreLabel.text = info.Core.ToString();
        CoreMoney = info.Core;
    }

    /// <summary>
    /// Opens the shop and hides its message box.
    /// </summary>
    void OnClick()
    {
        NGUITools.SetActive(CoreShop, true);
        NGUITools.SetActive(CoreShopMessageBox, false);
    }
}
