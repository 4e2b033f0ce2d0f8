/*
 * One class-upgrade card: it shows a target plane or sub with its name, class, skill text and Core
 * price, and lets the player pay Core to change the current ship into that target.
 * ClassUpgradePanel fills in _PlaneType, _Index (the current ship's Idx) and _Id (the target's
 * data id). UpdateButton then looks the target up in the inventory and shows either the Core
 * purchase panel or a tooltip label. Pressing the Core button opens one of two dialogs: a prompt
 * to buy more Core, or a price confirmation whose OK sends a change-main or change-sub request
 * over the network.
 */
using UnityEngine;

public class ListItem_PlaneClassUpgrade : MonoBehaviour {
    /// <summary>
    /// Layout kind set by ClassUpgradePanel: one for a single centred card, two for a left/right
    /// pair.
    /// </summary>
    public enum UIPANEL_TYPE {
        none = 0,
        one,
        two,
    }

    /// <summary>
    /// eTake shows Sprite_HaveMark; the other states hide it.
    /// </summary>
    public enum UPGRADE_PANEL_STATE {
        eNone,
        eIsLock,
        eTake
    }

    public HangarUIManager.UI_PLANETYPE _PlaneType { get; set; }

    /// <summary>
    /// Idx of the current ship that is to be changed; sent as flight_idx.
    /// </summary>
    public int _Index { get; set; }

    /// <summary>
    /// Data id of the step-up target; used both for the inventory lookup and as change_id in the
    /// request.
    /// </summary>
    public int _Id { get; set; }
    
    private UIPANEL_TYPE    PanelType;
    public UIPANEL_TYPE _PanelType {
        get { return PanelType; }
        set {
            PanelType = value;
            switch(PanelType) {
                case UIPANEL_TYPE.one: {

                    }
                    break;
                case UIPANEL_TYPE.two: {
                    }
                    break;
            }
        }
    }

    public UILabel  Label_PlaneName;
    private string  PlaneName;
    public string _PlaneName {
        get { return PlaneName; }
        set {
            PlaneName = value;
            if(Label_PlaneName != null) {
                Label_PlaneName.text = PlaneName;
            }
        }
    }

    public UILabel  Label_Core;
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

    public UILabel  Label_Class;
    private string  PlaneClass;
    public string _PlaneClass {
        get { return PlaneClass; }
        set {
            PlaneClass = value;
            if(Label_Class != null) {
                Label_Class.text = PlaneClass;
            }
        }
    }

    public UISlicedSprite SlicedSprite_Bg;

    public UILabel  Label_SkillScript;
    private string  SkillScript;
    public string _SkillScript {
        get { return SkillScript; }
        set {
            SkillScript = value;
            if(Label_SkillScript != null) {
                Label_SkillScript.text = SkillScript;
            }
        }
    }
    private string TextureName;
    public string _TextureName {
        get { return TextureName; }
        set { TextureName = value; }
    }

    //----------------------
    public GameObject ClassUpgradeButton_Core;
    public GameObject Sprite_HaveMark;
    public GameObject Sprite_RenderTexture;
    private CommonMessageBox MessageBox;

    public GameObject Panel_Core;
    public GameObject Panel_Label;

    public UISprite PlaneTexture;
    
    private string ButtonTextureName_Core;
    public string _ButtonTextureName_Core {
        get { return ButtonTextureName_Core; }
        set {
            ButtonTextureName_Core = value;
            if(null != ClassUpgradeButton_Core) {
                ClassUpgradeButton_Core.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName = value;
            }
        }
    }

    /// <summary>
    /// Starts as true, and the setter returns early on an unchanged value, so assigning true first
    /// never touches the UIButton. Any assignment that changes the value needs
    /// ClassUpgradeButton_Core to be assigned.
    /// </summary>
    bool CoreButtonEnable = true;
    public bool _CoreButtonEnable {
        get { return CoreButtonEnable; }
        set {
            if(CoreButtonEnable == value)
                return;

            CoreButtonEnable = value;
            ClassUpgradeButton_Core.GetComponent<UIButton>().isEnabled = value;
        }
    }

    UPGRADE_PANEL_STATE UpgradeState = UPGRADE_PANEL_STATE.eNone;
    public UPGRADE_PANEL_STATE _UpgradeState {
        get { return UpgradeState; }
        set {
            UpgradeState = value;
            NGUITools.SetActive(Sprite_HaveMark, UpgradeState == UPGRADE_PANEL_STATE.eTake);
        }
    }

    /// <summary>
    /// Background scale captured by init; NewScale widens x by 1.7, so an x of 100 becomes 170.
    /// </summary>
    Vector3 OldScale;
    Vector3 NewScale;

    Vector3 OldPosition;
    Vector3 NewPosition;

	// Use this for initialization
	void Start () {
        // Runs init a second time. Unity calls Start after the creating method has returned, so by
        // now the properties set by ClassUpgradePanel are in place and UpdateButton sees the real
        // _PlaneType and _Id.
        init();
    }

    //Panel_Core, Panel_Label 셋팅이 될 수 있도록 Start 완료후 외부에서 호출함
    public void init() {
        // Finds the shared message box under the object tagged CommonPanel; OnClassUpgrade_Core
        // shows its dialogs through it.
        GameObject obj = GameObject.FindWithTag("CommonPanel");
        if(null != obj) {
            Transform child = obj.transform.FindChild("CommonMessageBox");
            MessageBox = child.GetComponent<CommonMessageBox>();
        }

        OldScale = SlicedSprite_Bg.transform.localScale;
        NewScale = new Vector3(OldScale.x * 1.7f, OldScale.y, OldScale.z);

        UpdateButton();
    }

    /// <summary>
    /// Counts the target as owned only if the inventory holds it under _Id and it is unlocked; a
    /// locked copy counts as not owned.
    /// </summary>
    public void UpdateButton() {
        PlayerInfo info = Global.PlayerInfo;
        if(null == info)
            return;

        switch(_PlaneType) {
        case HangarUIManager.UI_PLANETYPE.MAINPLANE: {
            MainShipInfo ship = info.Inventory.FindMainShipByDataId(_Id);
            UpdatePanel(null != ship && !ship.IsLocked);
        }
            break;
        case HangarUIManager.UI_PLANETYPE.SUBPLANE: {
            SubShipInfo ship = info.Inventory.FindSubShipByDataId(_Id);
            UpdatePanel(null != ship && !ship.IsLocked);
        }
            break;
        }
    }

    /// <summary>
    /// Three outcomes: an owned target shows tooltip 2 in Panel_Label. A target not owned while the
    /// current ship is at max level shows Panel_Core and enables the Core button, replacing any
    /// false set earlier. Otherwise tooltip 1 appears in Panel_Label. The max-level check reads the
    /// player's current main or sub ship, not the target.
    /// </summary>
    private void UpdatePanel(bool isFindShip) {
        PlayerInfo info = Global.PlayerInfo;
        if(null == info)
            return;

        if(isFindShip) {
            NGUITools.SetActive(Panel_Core, false);
            NGUITools.SetActive(Panel_Label, true);
            Panel_Label.GetComponentInChildren<UILabel>().text = QGameDataMgr.Get.FindUIText(eUIText.MSG_UiToolTip2).Context;
        }
        else {
            bool lvMaxDone = false;

            switch(_PlaneType) {
                case HangarUIManager.UI_PLANETYPE.MAINPLANE: {
                        lvMaxDone = info.CurrentMainShip.IsMaxLevel;
                    }
                    break;
                case HangarUIManager.UI_PLANETYPE.SUBPLANE: {
                        lvMaxDone = info.CurrentSub.IsMaxLevel;
                    }
                    break;
            }

            if(lvMaxDone) {
                NGUITools.SetActive(Panel_Core, true);
                NGUITools.SetActive(Panel_Label, false);
                _CoreButtonEnable = true;
            }
            else {
                NGUITools.SetActive(Panel_Core, false);
                NGUITools.SetActive(Panel_Label, true);
                Panel_Label.GetComponentInChildren<UILabel>().text = QGameDataMgr.Get.FindUIText(eUIText.MSG_UiToolTip1).Context;
            }
        }
    }

    public void SetRenderToTextureCamera(Camera camera) {
        if(null != Sprite_RenderTexture) {
            Sprite_RenderTexture.GetComponent<QRenderToTexture>().m_camera = camera;
        }
    }

    /// <summary>
    /// Sets the sprite on PlaneTexture's UISprite and does nothing when PlaneTexture is unassigned.
    /// </summary>
    public void SetPlaneTexture(string textureName) {
        if(null != PlaneTexture) {
            PlaneTexture.GetComponent<UISprite>().spriteName = textureName;
        }
    }

    /// <summary>
    /// Compares the player's Core with _Core; when player info is missing it goes straight to the
    /// confirmation. Each dialog is shown only when its message data is found.
    /// </summary>
    void OnClassUpgrade_Core(GameObject button) {
        QDataMessage data = null;
        PlayerInfo info = Global.PlayerInfo;

        // Core 보유량 보다 클래스업그레이드 비용이 많다면 "상점이동?" 메시지 출력
        if(null != info && info.Core < _Core)
        {
            data = QGameDataMgr.Get.FindMessage((int)eMessage.MSG_MoveCoreBuy);
            if(null != data){
                MessageBox.SendMsg(data.Context, CommonMessageBox.MessageType.Message_OK_NO, RecvGoCorePanel );
            }
            return;
        }

        // 클래스업그레이드가 가능하다면 소모될 Core, 구매하시겠습니까? 메시지 출력
        data = QGameDataMgr.Get.FindMessage((int)eMessage.MSG_FitHelpTip10);
        if( null != data)
        {
            // The price fills the first placeholder of the confirmation text.
            MessageBox.SendMsg( string.Format(data.Context, Core), CommonMessageBox.MessageType.Message_OK_NO , RecvMsgBox_Core);
        }
    }

    /// <summary>
    /// Acts only on OK: sends the change request for this card's plane type, with flight_idx naming
    /// the current ship and change_id the target.
    /// </summary>
    private void RecvMsgBox_Core(bool isOk) {
        if(!isOk)
            return;

        PlayerInfo info = Global.PlayerInfo;
        if(null == info)
            return;

        switch(_PlaneType) {
            case HangarUIManager.UI_PLANETYPE.MAINPLANE: {
                    REQ_CHANGE_MAIN changeMainPlane = new REQ_CHANGE_MAIN();
                    changeMainPlane.accesstoken = Global.AccountInfo.AccessToken;
                    changeMainPlane.userid = info.UserID;
                    changeMainPlane.flight_idx = _Index;
                    changeMainPlane.change_id = _Id;
                    QUseNetworkHelper.Get.SendChangeMain(changeMainPlane);
                }
                break;
            case HangarUIManager.UI_PLANETYPE.SUBPLANE: {
                    REQ_CHANGE_SUB reqChanageSub = new REQ_CHANGE_SUB();
                    reqChanageSub.accesstoken = Global.AccountInfo.AccessToken;
                    reqChanageSub.userid = info.UserID;
                    reqChanageSub.flight_idx = _Index;
                    reqChanageSub.change_id = _Id;
                    QUseNetworkHelper.Get.SendChangeSub(reqChanageSub);
                }
                break;
        }
    }

    /// <summary>
    /// Acts only on OK: opens the Core purchase page through the lobby's bottom menu.
    /// </summary>
    private void RecvGoCorePanel(bool isOk) {
        if(!isOk)
            return;

        OpenBuyPanel(CommonBottomMenu.EventType.Event_CoreBuy);
    }

    private void OpenBuyPanel(CommonBottomMenu.EventType type)
    {
        GameObject prefab = Global.UtilFunction.GetChild_AtLobby("CommonBottomMenuPrefab");
        if (null != prefab)
        {
            CommonBottomMenu BottomMenu = prefab.GetComponent<CommonBottomMenu>();
            BottomMenu.OnClickEvent(type);
        }
    }
}
