/*
 * Builds the class-upgrade cards shown for the plane currently centred in the hangar. Setting
 * _IsVisible to true calls CreateUpgradePanel. That method first destroys every child of RootGrid,
 * then reads the centre item's plane type from HangarUIManager and the current ship from
 * Global.PlayerInfo. A main plane yields two cards (left and right) or one centred card, depending
 * on its two step-up slots; a sub plane yields at most one centred card. Each card is instantiated
 * from ClassUpgradeItemPrefab, filled from game data, placed with SetPosition and recorded in
 * ItemList, after which ActiveArrow shows the single or double arrow to match the card count.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClassUpgradePanel : MonoBehaviour {

    /// <summary>
    /// Slot for a card: eLeft and eRight only set x, to Position_LeftX or Position_RightX, while
    /// eCenter adds the whole Position_Center vector.
    /// </summary>
    public enum POSITION{
        eLeft,
        eCenter,
        eRight,
    }

    public GameObject           RootGrid;
    public GameObject           ClassUpgradeItemPrefab;

    private UILabel             Label_PlaneName;
    private UISprite            Sprite_PlaneImg;

    public GameObject SingleArrow;
    public GameObject DoubleArrow;

    public Camera L_RenderToTextureCamera;
    public Camera R_RenderToTextureCamera;

    /// <summary>
    /// Added to a starting vector of (0, 0, z), so with the default values and a z of 5 a centred
    /// card lands at local (147, 30, 5).
    /// </summary>
    public Vector3 Position_Center = new Vector3(147, 30, 0);
    public int Position_LeftX      = -160;
    public int Position_RightX     =  160;

    /// <summary>
    /// Backing field of _IsVisible; setting it to false does not remove any cards.
    /// </summary>
    private bool        IsVisible;

    /// <summary>
    /// Cards built by the last CreateUpgradePanel call, in creation order; it is cleared along with
    /// RootGrid's children, walked by UpdateUpgradeItem, and its count decides which arrow
    /// ActiveArrow shows.
    /// </summary>
    private List<ListItem_PlaneClassUpgrade> ItemList = new List<ListItem_PlaneClassUpgrade>();

    //-------------------------------------------------------
    //외부호출 함수
    //-------------------------------------------------------
    public bool _IsVisible {
        get {
            return IsVisible;
        }
        // Every assignment of true rebuilds the cards from scratch, even when the panel is already
        // visible; false only stores the flag.
        set {
            IsVisible = value;
            if(IsVisible) {
                CreateUpgradePanel();
            }
        }
    }

    // Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Rebuilds from the current player state. Old cards are removed first, so an early return (no
    /// centre item, no player info or no current ship) leaves the grid empty and the arrows as they
    /// were.
    /// </summary>
    public void CreateUpgradePanel() {
        RemoveUpgradePanel();
        GameObject centerItem = HangarUIManager.Get.GetCenterItem();
        if(null == centerItem) {
            return;
        }

        PlayerInfo info = Global.PlayerInfo;
        if(null == info)
            return;

        // The centre item's plane type decides whether the cards describe the current main ship or
        // the current sub; that ship's icon resource is passed to ActiveArrow at the end.
        PlaneItemUI planeUI = centerItem.GetComponent<PlaneItemUI>();
        string planeTextureName = string.Empty;
        switch(planeUI._PlaneType) {
            case HangarUIManager.UI_PLANETYPE.MAINPLANE: {
                    MainShipInfo mainShip = info.CurrentMainShip;
                    if(null == mainShip)
                        return;

                    planeTextureName = mainShip.Detail.Icon_Resource;
                    // Slots 0 and 1 of StepUPType only decide how many cards appear; the two-card
                    // case always builds a PowerUp card on the left and a Transform card on the
                    // right.
                    STEPUP_TYPE StepUp_Eleft    = mainShip.Detail.StepUPType[0];
                    STEPUP_TYPE StepUp_Eright   = mainShip.Detail.StepUPType[1];

                    if(STEPUP_TYPE.None != StepUp_Eleft && STEPUP_TYPE.None != StepUp_Eright) {
                        ListItem_PlaneClassUpgrade leftUpgradePanel = CreateMainPlaneItem(mainShip, STEPUP_TYPE.PowerUp);
                        leftUpgradePanel._PanelType = ListItem_PlaneClassUpgrade.UIPANEL_TYPE.two;

                        SetPosition(leftUpgradePanel, POSITION.eLeft);

                        ListItem_PlaneClassUpgrade rightUpgradePanel = CreateMainPlaneItem(mainShip, STEPUP_TYPE.Transform);
                        rightUpgradePanel._PanelType = ListItem_PlaneClassUpgrade.UIPANEL_TYPE.two;

                        SetPosition(rightUpgradePanel, POSITION.eRight);

                        ItemList.Add(leftUpgradePanel);
                        ItemList.Add(rightUpgradePanel);
                    }
                    else if (STEPUP_TYPE.None != StepUp_Eleft || STEPUP_TYPE.None != StepUp_Eright) {
                        //center 에 띄워줌
                        STEPUP_TYPE centerStepUp = (StepUp_Eleft == STEPUP_TYPE.None) == true ? StepUp_Eright : StepUp_Eleft;
                        ListItem_PlaneClassUpgrade centerUpgradePanel = CreateMainPlaneItem(mainShip, centerStepUp);
                        centerUpgradePanel._PanelType = ListItem_PlaneClassUpgrade.UIPANEL_TYPE.one;
                        SetPosition(centerUpgradePanel, POSITION.eCenter);

                        ItemList.Add(centerUpgradePanel);
                    }
                }
                break;

            case HangarUIManager.UI_PLANETYPE.SUBPLANE: {
                    SubShipInfo subShip = info.CurrentSub;
                    if(null == subShip)
                        return;

                    planeTextureName = subShip.Detail.Icon_Resource;
                    // A sub ship has a single step-up target, so it gets at most one centred card,
                    // and none when the target's data is missing.
                    ListItem_PlaneClassUpgrade subPanel = CreateSubItem(subShip);
                    if(null != subPanel) {
                        subPanel._PanelType = ListItem_PlaneClassUpgrade.UIPANEL_TYPE.one;

                        SetPosition(subPanel, POSITION.eCenter);
                        ItemList.Add(subPanel);
                    }
                }
                break;
        }

        ActiveArrow(planeTextureName);
    }

    /// <summary>
    /// Re-evaluates each card's owned, locked and max-level panel after player state changes,
    /// without rebuilding the cards.
    /// </summary>
    public void UpdateUpgradeItem() {
        for(int i = 0; i < ItemList.Count; ++i) {
            ItemList[i].UpdateButton();
        }
    }

    /// <summary>
    /// Chooses the arrow by card count: 0 hides both arrows, 1 shows SingleArrow, and 2 or more
    /// show DoubleArrow. The shown arrow's Sprite_Icon child takes the current plane's icon.
    /// </summary>
    private void ActiveArrow(string textureName) {
        bool isSingle = false;
        bool isDouble = false;

        //Arrow
        if(ItemList.Count > 0) {
            bool singleArrow = ItemList.Count == 1;
            if(singleArrow) {
                isSingle = true;
            }
            else {
                isDouble = true;
            }
        }
        NGUITools.SetActive(SingleArrow, isSingle);
        NGUITools.SetActive(DoubleArrow, isDouble);

        if(isSingle) {
            Transform spriteObject = SingleArrow.transform.FindChild("Sprite_Icon");
            spriteObject.GetComponent<UISprite>().spriteName = textureName;
        }

        if(isDouble) {
            Transform spriteObject = DoubleArrow.transform.FindChild("Sprite_Icon");
            spriteObject.GetComponent<UISprite>().spriteName = textureName;
        }
    }

    /// <summary>
    /// Writes localPosition from a vector built on the card's world z; left and right keep y at 0,
    /// while centre adds Position_Center on all three axes.
    /// </summary>
    private void SetPosition(ListItem_PlaneClassUpgrade list,POSITION pos) {
        if(null == list)
            return;

        Vector3 position = new Vector3(0, 0, list.transform.position.z);
        switch(pos) {
            case POSITION.eLeft:    position.x = Position_LeftX; break;
            case POSITION.eCenter:  position += Position_Center; break;
            case POSITION.eRight:   position.x = Position_RightX; break;
        }
        list.transform.localPosition = position;
    }

    /// <summary>
    /// Maps the step-up type to index 0 for PowerUp and 1 for Transform, and any other type also
    /// uses 0. That one index selects both StepUpPlane and StepUpPrice, so the card's target and
    /// price stay paired. Returns null when the target's ability data or the new card is missing.
    /// </summary>
    private ListItem_PlaneClassUpgrade CreateMainPlaneItem(MainShipInfo ship,STEPUP_TYPE type) {
        int index = 0;
        switch(type) {
            case STEPUP_TYPE.PowerUp:   index = 0; break;
            case STEPUP_TYPE.Transform: index = 1; break;
        }

        QDataPlaneAbility data = QGameDataMgr.Get.FindPlaneAbilityData(ship.Detail.StepUpPlane[index]);
        if(null == data) {
            return null;
        }
        ListItem_PlaneClassUpgrade item = AddItem(data);
        if(null == item)
            return null;

        item._Index = ship.Idx;
        item._PlaneType = HangarUIManager.UI_PLANETYPE.MAINPLANE;
        // The Core button starts enabled only when the current ship is at max level and unlocked.
        item._CoreButtonEnable = (ship.IsMaxLevel && !ship.IsLocked);
        item._Core = ship.Detail.StepUpPrice[index];
        item.SetPlaneTexture(data.Icon_Resource);

        // 사용이 가능하면 해당 버튼이 있어야 하고 그렇지 않디면 버튼은 사라진다
        MainShipInfo nextMainShip = Global.PlayerInfo.Inventory.FindMainShipByDataId(ship.Detail.StepUpPlane[index]);
        if (null != nextMainShip) { // 다음단계 가능한 기체가 존재한다면 코어버튼을 레벨 맥스가 되어도 변경시키지 않는다 
            item._CoreButtonEnable = false;
        }

        return item;
    }

    /// <summary>
    /// Works like CreateMainPlaneItem but uses the sub's single StepUpSub target and StepUpPrice,
    /// and skips the check for an already owned target.
    /// </summary>
    private ListItem_PlaneClassUpgrade CreateSubItem(SubShipInfo ship) {
        QDataSubAbility data = QGameDataMgr.Get.FindSubAbilityData(ship.Detail.StepUpSub);
        if(null == data) {
            return null;
        }

        ListItem_PlaneClassUpgrade item = AddItem(data);
        if(null == item)
            return null;

        item._Index = ship.Idx;
        item._PlaneType = HangarUIManager.UI_PLANETYPE.SUBPLANE;        
        item._CoreButtonEnable = (ship.IsMaxLevel && !ship.IsLocked);
        item._Core = ship.Detail.StepUpPrice;
        item.SetPlaneTexture(data.Icon_Resource);
        return item;
    }

    /// <summary>
    /// Instantiates the prefab under RootGrid and calls init at once, before the caller sets
    /// _PlaneType, _Id and the rest. It then copies the plane's id, name, class and skill text into
    /// the card.
    /// </summary>
    private ListItem_PlaneClassUpgrade AddItem(QDataPlaneAbility planeAbility) {
        GameObject itemObject = NGUITools.AddChild(RootGrid, ClassUpgradeItemPrefab);
        if(null != itemObject) {
            ListItem_PlaneClassUpgrade item = itemObject.GetComponent<ListItem_PlaneClassUpgrade>();
            item.init();

            item._Id            = planeAbility.PlaneID;
            item._PlaneName     = planeAbility.PlaneName;
            item._PlaneClass    = planeAbility.PlaneClass;
            item._SkillScript   = planeAbility.SPAbility;

            return item;
        }
        return null;
    }

    /// <summary>
    /// Sub variant: fills in the id, name and class only, and leaves the skill text unset.
    /// </summary>
    private ListItem_PlaneClassUpgrade AddItem(QDataSubAbility subAbility) {
        GameObject itemObject = NGUITools.AddChild(RootGrid, ClassUpgradeItemPrefab);
        if(null != itemObject) {
            ListItem_PlaneClassUpgrade item = itemObject.GetComponent<ListItem_PlaneClassUpgrade>();
            item.init();

            item._Id = subAbility.SubID;
            item._PlaneName = subAbility.SubName;
            item._PlaneClass = subAbility.Class;
            return item;
        }
        return null;
    }

    /// <summary>
    /// Destroys RootGrid's children starting from the last index, because DestroyImmediate removes
    /// each child at once and would shift the indices of a forward loop. ItemList is then emptied
    /// to match.
    /// </summary>
    private void RemoveUpgradePanel() {
        int childCount = RootGrid.transform.GetChildCount();
        if(childCount <= 0)
            return;

        for(int i = childCount - 1; i >= 0; --i) {
            Transform trans = RootGrid.transform.GetChild(i);
            if(trans != null)
                NGUITools.DestroyImmediate(trans.gameObject);
        }
        ItemList.Clear();
    }

    // Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only clears the flag; the cards stay in RootGrid until the next rebuild.
    /// </summary>
    void CloseEvent() {
        _IsVisible = false;
    }

    void ResetView() {
        
    }
}
