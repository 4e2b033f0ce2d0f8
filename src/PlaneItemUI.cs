/*
 * Drives one hangar slot widget in an NGUI grid of plane slots, and also fills the slot widgets
 * under it. A parent slot's setData copies ship records from GridListMain or GridListSub into the
 * PlaneItemUI components under myGrid. It sets lock state before the background and price text so
 * the lock look and price display agree. Clicking a child copies its data back into myParent,
 * makes the matching inventory ship current, and asks HangarUIManager and the small plane area to
 * refresh. Selection works like a radio group: selecting one item clears and shrinks the other
 * items under the same parent transform.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlaneItemUI : MonoBehaviour
{
    /// <summary>
    /// Parent GameObject that groups radio-style selection. It is filled lazily on the first Set
    /// call and compared with other items' cached roots, so only items that have already cached the
    /// same root are cleared together.
    /// </summary>
    private GameObject radioButtonRoot;

    public UISprite ItemTextureSprite;
    public UISprite BackgroundTextureSprite;
    public UISprite OwnedTextureSprite;

    /// <summary>
    /// Ship records that setData maps onto the children of myGrid. Main slots map child i to entry
    /// i; sub slots map child i to entry i-1 because child 0 is kept as a blank placeholder.
    /// </summary>
    public List<MainShipInfo> GridListMain = new List<MainShipInfo>(); 
    public List<SubShipInfo> GridListSub = new List<SubShipInfo>(); 

    public bool IsParent = false;
    public bool IsSub = false;
    /// <summary>
    /// Container whose children are the slot widgets that setData fills or destroys.
    /// </summary>
    public GameObject myGrid;
    /// <summary>
    /// Object holding the PlaneItemUI that a click on this item writes its data into.
    /// </summary>
    public GameObject myParent;
    public int indexOfGrid;


    public UILabel ScriptLabel;
    public UILabel MoneyCountLabel;
    public UISprite MoneyTypeSprite;

    public enum DisplayType
    {
        eNone,
        ePrice,
        eScript
    }

    /// <summary>
    /// Starts true, so the first assignment of false runs Set and shrinks the item to 0.8 scale.
    /// Assigning the value it already has does nothing.
    /// </summary>
    private bool IsSelect = true;
    public bool _IsSelect
    {
        get { return IsSelect; }
        set { Set(value); }
    }

    /// <summary>
    /// Starts true, so a fresh item is treated as locked until _IsLock is assigned.
    /// </summary>
    private bool IsLock = true;

    public int _Index { get; set; }

    public int _ItemID { get; set; }

    public int _ItemListCount { get; set; }

    public HangarUIManager.UI_PLANETYPE _PlaneType { get; set; }

    public string _NameTextureName { get; set; }

    private string ItemTextureName;

    /// <summary>
    /// Skips work when the name is unchanged; otherwise it pushes the name to the icon sprite if
    /// one is wired.
    /// </summary>
    public string _ItemTextureName 
    {
        get { return ItemTextureName; }
        set
        {
            if( ItemTextureName == value )
            {
                return;
            }

            ItemTextureName = value;

            if(ItemTextureSprite != null)
            {
                ItemTextureSprite.spriteName = ItemTextureName;
            }
        }
    }

    private string BackgroundTextureName;

    /// <summary>
    /// After storing the name, this reapplies _IsLock while locked, because the locked look
    /// replaces the background sprite; without it a locked slot would show the plain background
    /// after its name changed. A repeated name returns early and leaves the sprite as it is.
    /// </summary>
    public string _BackgroundTextureName
    {
        get { return BackgroundTextureName; }
        set
        {
            if(BackgroundTextureName == value)
            {
                return;
            }

            BackgroundTextureName = value;

            if(BackgroundTextureSprite != null)
            {
                BackgroundTextureSprite.spriteName = BackgroundTextureName;
            }

            if ( IsLock )
            {
                _IsLock = true;
            }
        }
    }

    /// <summary>
    /// Locking grays the icon, swaps the background to the lock sprite and hides the owned marker.
    /// Unlocking restores white, puts the stored background name back, and shows the owned marker
    /// except when _ItemID is 0, the ID setData gives the blank placeholder.
    /// </summary>
    public virtual bool _IsLock 
    {
        get { return IsLock; }
        set
        {
            IsLock = value;

            if( IsLock )
            {
                if( ItemTextureSprite != null )
                {
                    ItemTextureSprite.color = Color.gray;
                }

                if( BackgroundTextureSprite != null )
                {
                    BackgroundTextureSprite.spriteName = "FIT_SLOT_LOCK";
                }

                if(OwnedTextureSprite != null)
                {
                    OwnedTextureSprite.GetComponent<UISprite>().enabled = false;
                }
            }
            else
            {
                if (ItemTextureSprite != null)
                {
                    ItemTextureSprite.color = Color.white;
                }

                if (BackgroundTextureSprite != null)
                {
                    BackgroundTextureSprite.spriteName = BackgroundTextureName;
                }

                if(OwnedTextureSprite != null)
                {
                    if( _ItemID == 0 )
                    {
                        OwnedTextureSprite.GetComponent<UISprite>().enabled = false;
                        return;
                    }
                    OwnedTextureSprite.GetComponent<UISprite>().enabled = true;
                }
            }
        }
    }

    void Start()
    {

    }

    /// <summary>
    /// Acts only on a real change. Selecting clears every other PlaneItemUI under the root,
    /// inactive ones included, that shares this root through their own Set(false), then tweens this
    /// item to full size over 0.1 s; deselecting tweens it to 0.8.
    /// </summary>
    private void Set(bool state)
    {
        // The root is taken from the transform parent on first use, so the item must already be
        // parented before its selection changes.
        if(null == radioButtonRoot)
        {
            radioButtonRoot = gameObject.transform.parent.gameObject;
        }

        if (_IsSelect != state)
        {
            if (radioButtonRoot != null && state )
            {
                PlaneItemUI[] ButtonList = radioButtonRoot.GetComponentsInChildren<PlaneItemUI>(true);

                for (int i = 0, imax = ButtonList.Length; i < imax; ++i)
                {
                    PlaneItemUI rad = ButtonList[i];
                    if (rad != this && rad.radioButtonRoot == radioButtonRoot) rad.Set(false);
                }
            }

            float scale = state ? 1.0f : 0.8f;
            Vector3 scaleVec3 = new Vector3(scale, scale);
            TweenScale.Begin(gameObject, 0.1f, scaleVec3);

            IsSelect = state;
        }
    }

    /// <summary>
    /// cnt is stored as _ItemListCount on a parent slot and on every filled child; SubPlaneItemGrid
    /// later finds slots by that count.
    /// </summary>
    public void setData( int cnt )
    {
        if ( IsParent )
        {
            _ItemListCount = cnt;
        }

        // Resets this slot to an unlocked, unselected sub slot with ID 0 before filling its
        // children.
        if ( IsSub )
        {
            _ItemListCount = 0;
            _Index = 0;
            _ItemID = 0;
            _IsLock = false;
            _IsSelect = false;
            _PlaneType = HangarUIManager.UI_PLANETYPE.SUBPLANE;
            _BackgroundTextureName = "FIT_SUB_SLOT";
            IsSub = true;

            // Child 0 of myGrid is blanked the same way and then deactivated, so it stays in the
            // grid as a hidden placeholder with ID 0 that SetSelect(0) can match.
            Transform childGrid = myGrid.transform.GetChild( 0 );
            if(childGrid != null)
            {
                PlaneItemUI childUI = childGrid.GetComponent<PlaneItemUI>();
                if(childUI != null)
                {
                    childUI._ItemListCount = 0;
                    childUI._Index = 0;
                    childUI._ItemID = 0;
                    childUI._IsLock = false;
                    childUI._IsSelect = false;
                    childUI._PlaneType = HangarUIManager.UI_PLANETYPE.SUBPLANE;
                    childUI._BackgroundTextureName = "FIT_SUB_SLOT";
                    childUI.IsSub = true;
                    childUI.ScriptLabel.enabled = false;
                    childUI.MoneyCountLabel.enabled = false;
                    childUI.MoneyTypeSprite.enabled = false;
                }
            }

            NGUITools.SetActive(childGrid.gameObject, false);

            // Children from index 1 map to GridListSub[i-1]. Example: with four children and two
            // sub ships, children 1 and 2 get entries 0 and 1, while child 3 fails i <= Count (3 >
            // 2) and is destroyed, as is any child whose entry has no Detail.
            for( int i = 1, imax = myGrid.transform.childCount; i < imax; ++i)
            {
                Transform child = myGrid.transform.GetChild( i );
                if (child != null)
                {
                    PlaneItemUI childUI = child.GetComponent<PlaneItemUI>();
                    if ( childUI != null & (i <= GridListSub.Count && GridListSub[i-1].Detail != null) )
                    {
                        SubShipInfo item = GridListSub[i-1];

                        childUI._ItemListCount = cnt;
                        childUI._Index = item.Idx;
                        childUI._ItemID = item.Id;
                        childUI._ItemTextureName = item.Detail.Icon_Resource;
                        // Lock is set before the background name and before DisplayPlaneDetail,
                        // because both read IsLock to choose the lock sprite and whether the price
                        // is shown.
                        childUI._IsLock = item.IsLocked;
                        childUI._IsSelect = false;
                        childUI._PlaneType = HangarUIManager.UI_PLANETYPE.SUBPLANE;
                        childUI._BackgroundTextureName = "FIT_SUB_SLOT";
                        childUI.IsSub = true;

                        DisplayPlaneDetail(childUI);
                    }
                    else
                    {
                        // Destroy is deferred to the end of the frame, so child indices stay valid
                        // for the rest of this loop.
                        Destroy(child.gameObject);
                    }
                }
            }
        }
        else
        {
            // The parent slot shows the player's current main ship when it is in GridListMain,
            // otherwise the first entry, so the list must hold at least one ship when nothing
            // matches.
            MainShipInfo item = GridListMain.Find(ship => ship == Global.PlayerInfo.CurrentMainShip) ?? GridListMain[0];
            _Index = item.Idx;
            _ItemID = item.Id;
            _ItemTextureName = item.Detail.Icon_Resource;
            _IsLock = item.IsLocked;
            _IsSelect = false;
            _PlaneType = HangarUIManager.UI_PLANETYPE.MAINPLANE;
            _BackgroundTextureName = "FIT_MAIN_SLOT";

            // Main slots have no placeholder: child i maps to GridListMain[i], and children past
            // the end of the list are destroyed.
            for (int i = 0, imax = myGrid.transform.childCount; i < imax; ++i)
            {
                Transform child = myGrid.transform.GetChild(i);
                if (child != null)
                {
                    PlaneItemUI childUI = child.GetComponent<PlaneItemUI>();
                    if (childUI != null & i < GridListMain.Count)
                    {

                        MainShipInfo mainItem = GridListMain[i];

                        childUI._ItemListCount = cnt;
                        childUI._Index = mainItem.Idx;
                        childUI._ItemID = mainItem.Id;
                        childUI._ItemTextureName = mainItem.Detail.Icon_Resource;
                        childUI._IsLock = mainItem.IsLocked;
                        childUI._IsSelect = false;
                        childUI._PlaneType = HangarUIManager.UI_PLANETYPE.MAINPLANE;
                        childUI._BackgroundTextureName = "FIT_MAIN_SLOT";
                        DisplayPlaneDetail(childUI);
                    }
                    else
                    {
                        Destroy(child.gameObject);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Parent slots ignore clicks. A child copies its index, ID, icon and lock state into the
    /// PlaneItemUI on myParent, then makes the matching inventory ship current.
    /// </summary>
    private void OnClick()
    {
        if (IsParent)
        {
            return;
        }

        if( IsSub )
        {
            PlaneItemUI parentItem = myParent.transform.GetComponent<PlaneItemUI>();

            if (parentItem == null)
            {
                return;
            }

            parentItem._Index = _Index;
            parentItem._ItemID = _ItemID;
            parentItem._ItemTextureName = _ItemTextureName;
            parentItem._IsLock = _IsLock;
            parentItem._PlaneType = HangarUIManager.UI_PLANETYPE.SUBPLANE;
            parentItem._BackgroundTextureName = "FIT_SUB_SLOT";

            PlayerInfo playerInfo = Global.PlayerInfo;
            if (playerInfo != null)
            {
                // Before switching, an unlocked current sub is remembered as LastSub with its Idx
                // stored. With no current sub, LastSub is cleared and the stored index becomes
                // "1". After UpdateUI the key holds this item's _Index.
                if (playerInfo.CurrentSub != null && !playerInfo.CurrentSub.IsLocked)
                {
                    playerInfo.LastSub = playerInfo.CurrentSub;
                    PlayerPrefs.SetString("subShipIdx", playerInfo.LastSub.Idx.ToString());
                }
                else if (playerInfo.CurrentSub == null)
                {
                    playerInfo.LastSub = null;
                    PlayerPrefs.SetString("subShipIdx", "1");
                }

   
                // Looked up by the index just copied into the parent slot, which equals this
                // item's _Index.
                playerInfo.CurrentSub = playerInfo.Inventory.FindSubShip(parentItem._Index);
            }            



            HangarUIManager.Get.UpdateUI();
            PlayerPrefs.SetString("subShipIdx", _Index.ToString());
        }
        else
        {
            PlaneItemUI parentItem = myParent.transform.GetComponent<PlaneItemUI>();

            if (parentItem == null)
            {
                return;
            }

            parentItem._Index = _Index;
            parentItem._ItemID = _ItemID;
            parentItem._ItemTextureName = _ItemTextureName;
            parentItem._IsLock = _IsLock;
            parentItem._PlaneType = HangarUIManager.UI_PLANETYPE.MAINPLANE;
            parentItem._BackgroundTextureName = "FIT_MAIN_SLOT";

            PlayerInfo playerInfo = Global.PlayerInfo;
            if (playerInfo != null)
            {
                // The previous main ship is remembered only when unlocked, and the new index is
                // stored only when the newly current ship is unlocked, so picking a locked ship
                // leaves the last unlocked index in PlayerPrefs.
                if (!playerInfo.CurrentMainShip.IsLocked)
                {
                    playerInfo.LastMainShip = playerInfo.CurrentMainShip;
                    PlayerPrefs.SetString("mainShipIdx", playerInfo.LastMainShip.Idx.ToString());
                }

                playerInfo.CurrentMainShip = playerInfo.Inventory.FindMainShip(parentItem._Index);
                if (!playerInfo.CurrentMainShip.IsLocked)
                    PlayerPrefs.SetString("mainShipIdx", _Index.ToString());
            }

            HangarUIManager.Get.UpdateUI();
        }

        // Runs after both branches: the small plane area always receives the current main ship's
        // Id, even after a sub click, and its bUpdate flag is raised.
        HangarUIManager.Get.m_PlaneAreaSmall.GetComponent<PlaneUIController>().m_CurID = Global.PlayerInfo.CurrentMainShip.Id;
        HangarUIManager.Get.m_PlaneAreaSmall.GetComponent<PlaneUIController>().bUpdate = true;
    }

    /// <summary>
    /// Chooses what the price area of a slot shows. Main ships need both an inventory record and
    /// ability data, otherwise nothing changes. InLegion and Invite ships show a message text, and
    /// any other buy type shows UnLockPrice with its currency. Sub ships show Price only when sub
    /// ability data exists.
    /// </summary>
    private void DisplayPlaneDetail(PlaneItemUI item)
    {
        switch( item._PlaneType )
        {
            case HangarUIManager.UI_PLANETYPE.MAINPLANE:
                MainShipInfo mainShip = Global.PlayerInfo.Inventory.FindMainShipByDataId(item._ItemID);
                if (mainShip == null)
                {
                    return;
                }
                QDataPlaneAbility mainAbility = QGameDataMgr.Get.FindPlaneAbilityData(item._ItemID);

                if (mainAbility == null)
                {
                    return;
                }

                if(mainShip.Detail.BuyType == BUY_TYPE.InLegion)
                {

                    QDataMessage msg = QGameDataMgr.Get.FindMessage((int)eMessage.MSG_FitHelpTip3);
                    SetPanelState(item, PlaneItemUI.DisplayType.eScript, msg.Context);
                }
                else if (mainShip.Detail.BuyType == BUY_TYPE.Invite)
                {
                    QDataMessage msg = QGameDataMgr.Get.FindMessage((int)eMessage.MSG_FitHelpTip2);
                    SetPanelState(item, PlaneItemUI.DisplayType.eScript,  msg.Context);
                }
                else
                {
                    SetPanelState(item, PlaneItemUI.DisplayType.ePrice, mainShip.Detail.UnLockPrice.ToString(), mainShip.Detail.BuyType);
                }                
             break;
            case HangarUIManager.UI_PLANETYPE.SUBPLANE:
            SubShipInfo subShip = Global.PlayerInfo.Inventory.FindSubShipByDataId(item._ItemID);
                if (subShip == null)
                {
                    return;
                }
                QDataSubAbility subAbility = QGameDataMgr.Get.FindSubAbilityData(subShip.Id);
                if (subAbility != null)
                {
                    SetPanelState(item, PlaneItemUI.DisplayType.ePrice, subShip.Detail.Price.ToString(), subShip.Detail.BuyType);
                }
             break;
        }
    }

    /// <summary>
    /// eScript shows strText in ScriptLabel and disables the money widgets. ePrice shows strText in
    /// MoneyCountLabel and then depends on the item's lock state. eNone changes nothing.
    /// </summary>
    public void SetPanelState(PlaneItemUI item, PlaneItemUI.DisplayType state, string strText = "" ,BUY_TYPE buyType = BUY_TYPE.None)
    {
        switch( state )
        {
            case DisplayType.eScript:
                if(item.ScriptLabel != null)
                {
                    item.ScriptLabel.enabled = true;
                    item.ScriptLabel.text = strText;
                }

                if(item.MoneyCountLabel != null)
                {
                    item.MoneyCountLabel.enabled = false;
                }

                if(item.MoneyTypeSprite != null)
                {
                    item.MoneyTypeSprite.GetComponent<UISprite>().enabled = false;
                }
                break;
            case DisplayType.ePrice:
                if (item.ScriptLabel != null)
                {
                    item.ScriptLabel.enabled = false;
                }

                if (item.MoneyCountLabel != null)
                {
                    item.MoneyCountLabel.enabled = true;
                    item.MoneyCountLabel.text = strText;
                }

                if(item.MoneyTypeSprite == null)
                {
                    return;
                }

                // Prices appear only on locked items: the money objects are activated and the
                // currency sprite is set to Gold for Core or Crystal for Crystal, while any other
                // buy type keeps the previous sprite name. Unlocked items deactivate both money
                // objects.
                if(item.IsLock)
				{
                    NGUITools.SetActive(item.MoneyTypeSprite.gameObject, true);
                    if (item.MoneyCountLabel != null)
                        NGUITools.SetActive(item.MoneyCountLabel.gameObject, true);
                    item.MoneyTypeSprite.GetComponent<UISprite>().enabled = true;
                    if (buyType == BUY_TYPE.Core)
                    {
                        item.MoneyTypeSprite.GetComponent<UISprite>().spriteName = "Gold";
                    }
                    else if (buyType == BUY_TYPE.Crystal)
                    {
                        item.MoneyTypeSprite.GetComponent<UISprite>().spriteName = "Crystal";
                    }
				}
                else{
                    NGUITools.SetActive(item.MoneyTypeSprite.gameObject, false);
                    if (item.MoneyCountLabel != null)
                        NGUITools.SetActive(item.MoneyCountLabel.gameObject, false);
                }
                break;
        }
    }
}
