/*
 * Keeps a crystal counter label in step with the player's crystals and opens the crystal shop on
 * click. Each frame it compares Global.PlayerInfo.Crystal with the last value shown and rewrites
 * the child "Label" only when they differ.
 */
using UnityEngine;

public class CrystalEventHandler : MonoBehaviour
{
    public GameObject CrytalShop;
    public GameObject CrytalShopMsgBox;
    /// <summary>
    /// The last crystal amount written to the label, used to skip rewriting it when nothing
    /// changed.
    /// </summary>
    int CrystalMoney;

    // Use this for initialization
    void Start()
    {
        UpdateCrystalLabel();
    }

    // Update is called once per frame
    void Update()
    {
        // 보유재화량 갱신
        if (Global.PlayerInfo.Crystal != CrystalMoney)
        {
            UpdateCrystalLabel();
        }
    }
    void UpdateCrystalLabel()
    {
        // 재화 판매창에 Crystal 텍스트 레이블 갱신
        Transform labelChild = gameObject.transform.FindChild("Label");
        UILabel crystalLabel = labelChild.GetComponent<UILabel>();
        PlayerInfo info = Global.PlayerInfo;
        crystalLabel.text = info.Crystal.ToString();
        // Caching after writing means the next frame sees no difference until the crystal amount
        // changes again.
        CrystalMoney = info.Crystal;
            
    }

    void OnClick()
    {
        // The shop opens only if it is assigned; the message box is hidden only if it is also
        // assigned.
        if (CrytalShop != null)
        {
            NGUITools.SetActive(CrytalShop, true);
            if (null != CrytalShopMsgBox)
            {
                NGUITools.SetActive(CrytalShopMsgBox, false);
            }
        }
    }
}
