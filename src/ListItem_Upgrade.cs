/*
 * One part-upgrade row, for the current main ship's weapon, ability or bomb, or for the current
 * sub's weapon. Its properties push values straight into their labels, and _Level also switches
 * the row between its upgradeable and maxed-out look using _MaxLevel. UpgradeClick derives the
 * next upgrade data id from the part's current id and checks that cost against the player's Core.
 * It then either offers the shop through a message box or sends an upgrade request through
 * QUseNetworkHelper.
 */
using UnityEngine;

public class ListItem_Upgrade : MonoBehaviour {
    /// <summary>
    /// The value doubles as upgrade_type in the main-ship request (weapon 0, ability 1, bomb 2);
    /// eMax means no part has been assigned.
    /// </summary>
    public enum UI_UPGRADE_PARTS {
        eMain_Weapon = 0,
        eMain_Ability,
        eMain_Bomb,
        eSub_Weapon,
        eMax,
    }

    /// <summary>
    /// Starts at eMax, so UpgradeClick does nothing until a part is assigned.
    /// </summary>
    private UI_UPGRADE_PARTS UpgradeParts = UI_UPGRADE_PARTS.eMax;
    public UI_UPGRADE_PARTS _UpgradeParts {
        get { return UpgradeParts; }
        set {
            if(UpgradeParts == value)
                return;

            UpgradeParts = value;
        }
    }

    public int _Index { get; set; }
    public int _ItemID { get; set; }

    public UILabel Label_Core;
    public UILabel Label_Level;
    public UILabel Label_NextLevel;

    private int     Core;
    public int _Core {
        get { return Core; }
        set {
            Core = value;
            if(Label_Core != null) {
                Label_Core.text = Core.ToString();
            }
        }
    }

    /// <summary>
    /// Must be set before _Level, because the _Level setter compares against it.
    /// </summary>
    public int _MaxLevel { get; set; }

    private int     Level;
    public int _Level {
        get { return Level; }
        set {
            Level = value;
            // The row is upgradeable only below the maximum. With _MaxLevel 10, level 9 shows "Lv.
            // 9" and an active button. Level 10 shows "Lv. MAX", swaps the button sprite, hides
            // the next-level and Core labels, disables the UIButton and hides Panel_Level.
            bool enable = (Level < _MaxLevel) ? true : false;
            if(Label_Level != null) {
                string text = enable ? string.Format("Lv. {0}", Level.ToString()) : "Lv. MAX";
                Label_Level.text = text;
            }
            UISprite button = UpgradeButtonTM.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>();
            if(null == button)
                return;

            button.spriteName           = enable ? "UpgradButton" : "UpgradeDisable";
            Label_NextLevel.enabled     = enable;
            Label_Core.enabled          = enable;

            if(null != UpgradeButtonTM.GetComponent<UIButton>() && !enable) {
                UpgradeButtonTM.GetComponent<UIButton>().enabled = false;
            }
            if(null != UpgradeButtonTM.GetComponent<UIButton>() && enable ) {
                UpgradeButtonTM.GetComponent<UIButton>().enabled = true;
            }
            
            // Toggles Panel_Level only when its active state differs.
            if(Panel_Level.active != enable) {
                NGUITools.SetActive(Panel_Level, enable);
            }
        }
    }

    private int     NextLevel;
    public int _NextLevel {
        get { return NextLevel; }
        set {
            NextLevel = value;
            if(Label_NextLevel != null) {
                Label_NextLevel.text = string.Format("Lv. {0}", NextLevel.ToString());
            }
        }
    }

    public UILabel Label_Name;
    private string Name = string.Empty;
    public string _Name {
        get { return Name; }
        set {
            if(Name == value)
                return;

            Name = value;
            if(Label_Name != null) {
                Label_Name.text = Name;
            }
        }
    }

    public UILabel Label_Script;

    private string Script = string.Empty;
    public string _Script {
        get { return Script; }
        set {
            if(Script == value)
                return;

            Script = value;
            if(Label_Script != null) {
                Label_Script.text = Script;
            }
        }
    }

    /// <summary>
    /// Assigning a name sets Sprite_Icon's sprite immediately.
    /// </summary>
    private string TextureName = string.Empty;
    public string _TextureName {
        get { return TextureName; }
        set {
            TextureName = value;
            if(null != Sprite_Icon) {
                Sprite_Icon.spriteName = TextureName;
            }
        }
    }

    public UISprite Sprite_Icon;
    public Transform UpgradeButtonTM;
    public GameObject Panel_Level;

	// Use this for initialization
	void Start () {	
	}

    /// <summary>
    /// Returns early for an unassigned part or a level equal to the maximum. Otherwise it builds
    /// the next level's id: a sub with LevelId 40 looks up upgrade data 41 and sends upgrade_id 41.
    /// </summary>
    void UpgradeClick() {
        if(UpgradeParts == UI_UPGRADE_PARTS.eMax)
            return;

        if(_Level == _MaxLevel)
            return;

        PlayerInfo info = Global.PlayerInfo;
        if(null == info)
            return;

        if(UpgradeParts == UI_UPGRADE_PARTS.eSub_Weapon) {
            SubShipInfo sub = info.CurrentSub;
            if(null == sub)
                return;

            //파츠 업그레이드를 위한 레벨업 아이디를 만든다
            int nextLevelPartsId = sub.LevelId + 1;
            
            QDataUpGradeSub upGradeSub = QGameDataMgr.Get.FindUpgradeSubData(nextLevelPartsId);
            // The cost comes from the next level's data; when Core falls short, the shop prompt
            // goes through CommonMessageBox.Get with RecvFuncShop as the reply, and no request is
            // sent.
            if(Global.PlayerInfo.Core < upGradeSub.RequireCore) {
                CommonMessageBox.Get.SendMsg("金币不足，前往商店购买?", CommonMessageBox.MessageType.Message_OK_NO, RecvFuncShop);
                return;
            }

            REQ_UPGRADE_SUB reqUpgradeSub   = new REQ_UPGRADE_SUB();
            reqUpgradeSub.userid            = info.UserID;
            reqUpgradeSub.accesstoken       = Global.AccountInfo.AccessToken;
            reqUpgradeSub.flight_idx        = info.CurrentSub.Idx;
            reqUpgradeSub.upgrade_id        = sub.LevelId + 1;
            QUseNetworkHelper.Get.SendUpgradeSub(reqUpgradeSub);
        }
        else {
            //파츠 업그레이드를 위한 레벨업 아이디를 만든다
            int upgradeId = 1;
            MainShipInfo main = info.CurrentMainShip;
            if(null == main)
                return;

            // upgradeId starts at 1 and adds the part's current id, so a weapon with Id 12 is
            // checked and sent as 13.
            switch(UpgradeParts) {
                case UI_UPGRADE_PARTS.eMain_Weapon:
                    {
                        // When XinShouManager.Instance.Step is 5, the step advances to 6, 3000
                        // Core is added, the matching JuQing entry is set and the XinShou object
                        // is destroyed. This runs before the cost check, so the added Core counts
                        // toward it.
                        if (XinShouManager.Instance.Step == 5)
                        {
                            XinShouManager.Instance.Step += 1;
                            Global.PlayerInfo.Core += 3000;
                            JuQingManager.Instance.SetJuQing(XinShouManager.Instance.Step, XinShouManager.Instance.OnStep6);
                            Destroy(GameObject.Find("XinShou"));
                        }
                        upgradeId += main.Weapon.Id;
                        QDataUpGradeWeapon upGradeWeapon = QGameDataMgr.Get.FindUpgradeWeaponData(upgradeId);
                        // For every main part, a cost above the player's Core shows the shop
                        // prompt and sends nothing.
                        if(Global.PlayerInfo.Core < upGradeWeapon.RequireCore) {
                            CommonMessageBox.Get.SendMsg("金币不足，前往商店购买?", CommonMessageBox.MessageType.Message_OK_NO, RecvFuncShop);
                            return;
                        }
                    }
                    break;
                case UI_UPGRADE_PARTS.eMain_Ability:
                    {
                        upgradeId += main.Ability.Id;
                        QDataUpGradeAbility upGradeAbility = QGameDataMgr.Get.FindUpgradeAbilityData(upgradeId);
                        if(Global.PlayerInfo.Core < upGradeAbility.RequireCore) {
                            CommonMessageBox.Get.SendMsg("金币不足，前往商店购买?", CommonMessageBox.MessageType.Message_OK_NO, RecvFuncShop);
                            return; 
                        }
                    }
                    break;
                case UI_UPGRADE_PARTS.eMain_Bomb:
                    {
                        upgradeId += main.Bomb.Id;

                        QDataUpGradeBomb upGradeBomb = QGameDataMgr.Get.FindUpgradeBombData(upgradeId);
                        if(Global.PlayerInfo.Core < upGradeBomb.RequireCore) {
                            CommonMessageBox.Get.SendMsg("金币不足，前往商店购买?", CommonMessageBox.MessageType.Message_OK_NO, RecvFuncShop);
                            return;
                        }
                    }
                    break;
            }

            // Reached only after the selected part's cost check has passed; it sends the part
            // index as upgrade_type and the derived id as upgrade_id.
            REQ_UPGRADE_MAIN reqUpgradeMain = new REQ_UPGRADE_MAIN();
            reqUpgradeMain.userid           = info.UserID;
            reqUpgradeMain.accesstoken      = Global.AccountInfo.AccessToken;
            reqUpgradeMain.flight_idx       = info.CurrentMainShip.Idx;
            reqUpgradeMain.upgrade_type     = (int)UpgradeParts;
            reqUpgradeMain.upgrade_id       = upgradeId;

            QUseNetworkHelper.Get.SendUpgradeMain(reqUpgradeMain);
        }
    }

    /// <summary>
    /// Acts only on OK: finds the object tagged UI_CommonBottomMenu and fires its Core purchase
    /// event; nothing happens if either the object or its component is missing.
    /// </summary>
    private void RecvFuncShop(bool isOk) {
        if(isOk) {            
            GameObject invenBottomMenu = GameObject.FindWithTag("UI_CommonBottomMenu");
            if(null != invenBottomMenu) {
                CommonBottomMenu commonBottomMenu = invenBottomMenu.GetComponent<CommonBottomMenu>();
                if(null != commonBottomMenu) {
                    commonBottomMenu.OnClickEvent(CommonBottomMenu.EventType.Event_CoreBuy);
                }
            }
        }
    }
}
