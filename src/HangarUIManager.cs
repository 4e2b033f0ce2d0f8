/*
 * Coordinates the hangar screen by tracking which grid, main planes or subs, is shown. UpdateUI
 * reads the centered grid item and Global.PlayerInfo to fill the name panels, pick the buy/upgrade
 * button state and refresh the plane previews. Clicks come in through
 * ViewChangeMain/ViewChangeSub, OnEventChange, EventUpgradeAndBuy and the message-box callbacks. A
 * purchase goes through a confirmation box and a currency check, then an unlock request through
 * QUseNetworkHelper. Each frame it also counts down the party battle alarm, and at fixed
 * XinShouManager steps it advances the step.
 */
using UnityEngine;
using System;

public class HangarUIManager : MonoBehaviour
{


	/// <summary>
	/// Lazily resolved singleton: Get first searches the scene and only creates a bare GameObject
	/// with this component when none exists. That new one has none of the inspector references set.
	/// </summary>
	private static HangarUIManager instance = null;
	public static HangarUIManager Get {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(HangarUIManager)) as HangarUIManager;
				if (null == instance) {
					GameObject obj = new GameObject("HangarUIManager");
					instance = obj.AddComponent(typeof(HangarUIManager)) as HangarUIManager;
				}
			}
			return instance;
		}
	}

	public enum UI_PLANETYPE
	{
		NONE = 0,
		MAINPLANE,
		SUBPLANE,
	}
	//member
	private UI_PLANETYPE ViewType = UI_PLANETYPE.NONE;
	public Event_BuyAndUpgrade UpgradeAndBuyButton;
	public PlaneNamePanel NamePanel;			//비교판
	public PlaneNamePanel MainNamePanel;		//메인판
	public PlaneNamePanel SubNamePanel;			//서브판
	public GameObject MainGrid, SubGrid;
	public GameObject UpgradePanel;
	public GameObject SubUpgradePanel;
	public GameObject PopUpScript;
	public PartyAlarmPanel BattleAlarmPanel;
	public GameObject MainPlaneShow, HomePlaneShow;
	private CommonMessageBox MessageBox;
	public GameObject MainBgPanel;
	public GameObject m_MainPlaneArea;
	public GameObject m_PlaneAreaSmall;
	public GameObject m_Texture;


	#region Property
	public UI_PLANETYPE _ViewType {
		get{ return ViewType; }
		// Every assignment reruns the switch plus UpdateUI, even for an unchanged value, and
		// OnBackSceneEvent relies on that to refresh. For NONE only UpdateUI runs, and it returns
		// early because GetCenterItem yields null.
		set {
			ViewType = value;

			switch (ViewType) {
			case UI_PLANETYPE.MAINPLANE:
				//서브가 잠겨 있으면 제거해줌	
				SubShipInfo subInfo = Global.PlayerInfo.CurrentSub;
				// In main view a locked sub is cleared from the player's selection, so UpdateUI
				// then hides the sub name panel.
				if (subInfo != null) {
					if (subInfo.IsLocked) {
						Global.PlayerInfo.CurrentSub = null;
					}
				}
				// ViewType is already stored, so the later UpdateUI and GetCenterItem read this
				// grid; the grid refreshes its own items first.
				NGUITools.SetActive (MainGrid,true);	
				NGUITools.SetActive (SubGrid,false);	
				ShowPlaneGrid();
				MainGrid.GetComponent<PlaneItemGrid> ().UpdateUI ();
				
				break;
			case UI_PLANETYPE.SUBPLANE:

				NGUITools.SetActive (MainGrid , false);
				NGUITools.SetActive (SubGrid,true);	

				ShowPlaneGrid();
				SubGrid.GetComponent<SubPlaneItemGrid> ().UpdateUI ();
				break;
			}
			UpdateUI ();
		}
	}
	#endregion
	// Use this for initialization
	void Start ()
    {
		// MessageBox is filled only when a CommonPanel-tagged object is found; otherwise it stays
		// null, which ShowMessage tolerates.
		GameObject obj = GameObject.FindWithTag("CommonPanel");
		if(null !=obj)
		{
			Transform tf = obj.transform.FindChild("CommonMessageBox");
			MessageBox = tf.GetComponent<CommonMessageBox>();
		}
		UpdatePartyBattle();
	}

	#region Event
	public void ViewChangeMain()
	{
		_ViewType = UI_PLANETYPE.MAINPLANE;
	}
	public void ViewChangeSub()
	{
		_ViewType = UI_PLANETYPE.SUBPLANE;		
	}
	#endregion
	/** 화면에 보이는 모든 UI들을 갱신시키는 함수 */
	public void UpdateUI()
	{
		#region Upgrade Buy Button
		/////////////업그레이드/구매 버튼 상태 갱신
		PlayerInfo PlayerInf = Global.PlayerInfo;
		// Any early return here also skips applying the button state and refreshing the plane
		// previews at the end.
		if(null ==  PlayerInf)	
			return;		

		GameObject centerItem = GetCenterItem();
		if(null == centerItem)
			return;
		PlaneItemUI itemEntity =  centerItem.GetComponent<PlaneItemUI>();

		string PlaneNameString = string.Empty;
		string ContentString = string.Empty;
		string SPValueString = string.Empty;
		string Class = string.Empty;
		string LevelString = string.Empty;
		// Type_Buy is the default, so a locked sub keeps an enabled Buy button. So does a locked
		// main plane whose BuyType is neither InLegion nor Invite.
		Event_BuyAndUpgrade.BuyAndUpgrade myValue = Event_BuyAndUpgrade.BuyAndUpgrade.Type_Buy;
		switch(itemEntity._PlaneType)
		{
		case UI_PLANETYPE.MAINPLANE:
			MainShipInfo ShipInfo = PlayerInf.CurrentMainShip;
			
			if(null == ShipInfo)
				return;
			
			// Name, description, class and SP text come from the ability data for the ship id, and
			// missing data ends the refresh.
			QDataPlaneAbility mainshipdata = QGameDataMgr.Get.FindPlaneAbilityData(ShipInfo.Id);
			if (null == mainshipdata)
				return;
			
			SPValueString = mainshipdata.SPAbility;
			
			PlaneNameString = mainshipdata.PlaneName;
			ContentString = mainshipdata.Script;
			
			Class = mainshipdata.PlaneClass;
			
			if(itemEntity._IsLock)
			{
				///잠겨 있다면 구매, 잠금 해제 문구 뿌려줌
				if(ShipInfo.Detail.BuyType == BUY_TYPE.InLegion)
				{
					myValue = Event_BuyAndUpgrade.BuyAndUpgrade.Type_BuyDisable;
				}
				else if(ShipInfo.Detail.BuyType == BUY_TYPE.Invite)
				{
					myValue = Event_BuyAndUpgrade.BuyAndUpgrade.Type_BuyDisable;
				}
			}
			else
			{
				// Upgrade is disabled only at max level, and only when IsNextMainPlane reports the
				// next planes owned or neither step-up slot has a type. Example: at max level with
				// step eSecond and StepUpPlane[0] owned and unlocked, the result is
				// Type_UpgradeDisable. Below max level it is always Type_Upgrade.
				bool IsSuccesMaxLevel = ((ShipInfo.IsMaxLevel && IsNextMainPlane(ShipInfo))
				                         || (ShipInfo.IsMaxLevel && ShipInfo.Detail.StepUPType[0] == STEPUP_TYPE.None && ShipInfo.Detail.StepUPType[1] == STEPUP_TYPE.None));
				if(IsSuccesMaxLevel)
					myValue = Event_BuyAndUpgrade.BuyAndUpgrade.Type_UpgradeDisable;
				else 
					myValue = Event_BuyAndUpgrade.BuyAndUpgrade.Type_Upgrade;

				// The score text is a format string filled with the weapon, bomb and ability part
				// levels, in that order.
				QDataUIText UpScore = QGameDataMgr.Get.FindUIText (eUIText.MSG_FitMainUpgradeScore);
				LevelString = String.Format (UpScore.Context,
				                                      ShipInfo.Weapon.Detail.PartsLevel,
				                                      ShipInfo.Bomb.Detail.PartsLevel,
				                                      ShipInfo.Ability.Detail.PartsLevel);
			}
			if(PlayerInf.CurrentSub == null)
				SubNamePanel.Hide();
			// The main panel and the comparison NamePanel get the same text; LevelString is still
			// empty when the plane is locked.
			MainNamePanel.SetName(PlaneNameString,ContentString , Class , SPValueString , LevelString);	
			NamePanel.SetName(PlaneNameString,ContentString , Class , SPValueString , LevelString);			
			break;
		case UI_PLANETYPE.SUBPLANE:
			// Sub 비행기일때의 작업
			SubShipInfo sinfo = PlayerInf.CurrentSub;
			// With no sub selected the button is forced to Type_UpgradeDisable, which disables
			// both buttons.
			if(null == sinfo) {
				myValue = Event_BuyAndUpgrade.BuyAndUpgrade.Type_UpgradeDisable;			
				SubNamePanel.Hide();
				NamePanel.SetNameEmpty();
			}
			else {
				SubNamePanel.Show();
				QDataSubAbility subdata = QGameDataMgr.Get.FindSubAbilityData(sinfo.Id);
				// Missing sub data leaves every string empty for the panels and the button at
				// Type_Buy.
				if(null !=subdata)
				{					
					PlaneNameString = subdata.SubName;
					ContentString = subdata.Script;
					Class = subdata.Class;
					if(!itemEntity._IsLock)
					{
						bool IsSuccesMaxLevel = false;
						// A sub has a single step-up type, so it counts as maxed only at max level
						// with no further step.
						IsSuccesMaxLevel = (sinfo.IsMaxLevel && sinfo.Detail.StepUPType == STEPUP_TYPE.None);

						if(IsSuccesMaxLevel)
							myValue = Event_BuyAndUpgrade.BuyAndUpgrade.Type_UpgradeDisable;
						else 
							myValue = Event_BuyAndUpgrade.BuyAndUpgrade.Type_Upgrade;

						QDataUIText UpScore = QGameDataMgr.Get.FindUIText (eUIText.MSG_FitSubpgradeScore);

						// The sub score format takes only the upgrade level.
						LevelString = String.Format (UpScore.Context,
						                                      sinfo.UpgradeData.Level);
					}
				}
				SubNamePanel.SetName(PlaneNameString,ContentString , Class , SPValueString , LevelString);	
				NamePanel.SetName(PlaneNameString,ContentString , Class , SPValueString , LevelString);			
			}
			break;
		}
		//button에 상태 적용
		UpgradeAndBuyButton._ButtonType = myValue;

		#endregion

		// Both previews are refreshed from the current ships whichever grid is shown.
		if(null != MainPlaneShow)
		{
			MainPlaneShow.transform.GetComponent<HangarPlaneShow>().ToShowMyPlane();
		}
		if(null != HomePlaneShow)
		{
			HomePlaneShow.transform.GetComponent<HangarPlaneShow>().ToShowMyPlane();
		}
	}
	public GameObject GetCenterItem()
	{
		// NONE returns null, which UpdateUI treats as nothing to show.
		switch(_ViewType)
		{
		case UI_PLANETYPE.MAINPLANE:
			return MainGrid.GetComponent<PlaneItemGrid>().GetCenterItem();
		case UI_PLANETYPE.SUBPLANE:
			return SubGrid.GetComponent<SubPlaneItemGrid>().GetCenterItem();
		}
		return null;
	}
	#region MessageCallBack
	/// <summary>
	/// Message-box callbacks: only an OK answer closes the matching upgrade panel.
	/// </summary>
	public void RecvMainPanelOff(bool isOk)
	{
		if(isOk)
			MainUpgradePanelOnOff(false);
	}
	public void RecvSubPanelOff(bool isOk)
	{
		if(isOk)
			SubUpgradePanelOnOff(false);
	}
	public void MainUpgradePanelOnOff(bool isVisible)
	{
		 PartsUpgradePanel upgradeScript = UpgradePanel.GetComponent<PartsUpgradePanel>();
		if(null !=upgradeScript){
			upgradeScript._IsVisible = isVisible;
		}
	}
	public void SubUpgradePanelOnOff(bool isVisible)
	{
		SubPartsUpgradePanel upgradeScript = SubUpgradePanel.GetComponent<SubPartsUpgradePanel>();
		if(null !=upgradeScript)
			upgradeScript._IsVisible = isVisible;
	}
	#endregion
	#region UpgradeAndBuy
	private void EventUpgradeAndBuy()
	{
		//팝업창을 띄운다.
		//BuyPlane
		if(null != UpgradeAndBuyButton)
		{
			// Type_BuyDisable and Type_UpgradeDisable match no case and do nothing.
			switch(UpgradeAndBuyButton._ButtonType)
			{
			   case Event_BuyAndUpgrade.BuyAndUpgrade.Type_Buy:
					BuyPlane();
					break;
				case Event_BuyAndUpgrade.BuyAndUpgrade.Type_Upgrade:
					//UpgradePanel
					UpdateUpgradePanel();
					break;
			}

			// The step 4 check runs after any button type, as long as the button reference is set.
			if(XinShouManager.Instance.Step == 4)
			{
				XinShouManager.Instance.Step++;		
				JuQingManager.Instance.SetJuQing(XinShouManager.Instance.Step,XinShouManager.Instance.OnStep5);
				GameObject.Destroy(GameObject.Find("XinShou"));
			}
		}
		
	}
	/// <summary>
	/// Decides whether a main ship's next planes are already owned and unlocked. eFirst needs both
	/// StepUpPlane entries, eSecond only the first, and eThird is always true. Any other step, or a
	/// missing PlayerInfo, gives false.
	/// </summary>
	public bool IsNextMainPlane(MainShipInfo ship)
	{
		PlayerInfo playerInfo = Global.PlayerInfo;
		if(null == playerInfo)
			return false;
		
		bool result = false;
		bool NextPlane1 = false , NextPlane2 = false;

		NextPlane1 = IsFindMainPlane(ship.Detail.StepUpPlane[0]);
		NextPlane2 = IsFindMainPlane(ship.Detail.StepUpPlane[1]);

		switch(ship.Detail.Step)
		{
		case CLASS_UPGRADE_STEP.eFirst:
			if(NextPlane1 && NextPlane2)
				result = true;
			break;
		case CLASS_UPGRADE_STEP.eSecond:
			result = NextPlane1;
			break;
		case CLASS_UPGRADE_STEP.eThird:
			result = true;
			break;
		}
		return result;
	}
	private bool IsFindMainPlane(int nextPlaneID)
	{
		PlayerInfo playerInfo = Global.PlayerInfo;
		if(null == playerInfo)
			return false;
		MainShipInfo findShip = playerInfo.Inventory.FindMainShipByDataId(nextPlaneID);
		// A ship counts only if the inventory holds it and it is not locked; an unknown id gives
		// false.
		return  (findShip == null ? false : !findShip.IsLocked);
	}
	/// <summary>
	/// Picks the current main ship or sub by the centered item's type and builds a confirmation
	/// naming it with its price. Main uses UnLockPrice and sub uses Price, and the currency word
	/// depends on whether BuyType is Core. OK goes to ReveMainPlane or ReveSubPlane.
	/// </summary>
	private void BuyPlane()
	{
		GameObject centerItem = GetCenterItem();
		if(null != centerItem)
		{
			PlayerInfo pInfo = Global.PlayerInfo;
			if(null != pInfo)
			{
				PlaneItemUI itemEntity =  centerItem.GetComponent<PlaneItemUI>();
				if(itemEntity._PlaneType == UI_PLANETYPE.MAINPLANE)
				{
					MainShipInfo mInfo = pInfo.CurrentMainShip;
					if(mInfo !=null)
					{
						string msg = string.Empty;
						if(mInfo.Detail.BuyType == BUY_TYPE.Core) {
							msg = "要购买 [8ccdf5]"+ mInfo.Detail.PlaneName +"[-] 吗\n价格: [ffcd23]"+ mInfo.Detail.UnLockPrice +"[-] 金币";
						}
						else{
							msg = "要购买 [8ccdf5]"+ mInfo.Detail.PlaneName +"[-] 吗\n价格: [ffcd23]"+ mInfo.Detail.UnLockPrice +"[-] 宝石";
						}
						MessageBox.SendMsg(msg, CommonMessageBox.MessageType.Message_OK_NO, ReveMainPlane);
					}
				}
				else if(itemEntity._PlaneType == UI_PLANETYPE.SUBPLANE)
				{
					SubShipInfo sInfo = pInfo.CurrentSub;
					if(sInfo !=null)
					{
						string msg = string.Empty;
						if(sInfo.Detail.BuyType == BUY_TYPE.Core)
							msg = "要购买 [8ccdf5]" + sInfo.Detail.SubName +"[-] 吗\n价格: [ffcd23]"+ sInfo.Detail.Price +"[-] 金币";
						else
							msg = "要购买 [8ccdf5]" + sInfo.Detail.SubName +"[-] 吗\n价格: [ffcd23]"+ sInfo.Detail.Price +"[-] 宝石";
						MessageBox.SendMsg(msg, CommonMessageBox.MessageType.Message_OK_NO, ReveSubPlane);
					}
				}
			}
		}			
	}
	/// <summary>
	/// Core prices are compared with the player's Core and Crystal prices with Crystal. When short,
	/// a second box offers the shop through MainRecvFuncShop and nothing is sent. Other BuyTypes
	/// skip the check. Example: Core 300 against UnLockPrice 500 sends no request.
	/// </summary>
	private void ReveMainPlane(bool isOk)
	{
		if(!isOk)
			return;
		//1단계. 금액이 되는지 안되는지 파악하여 구매탭으로 이동
		//2단계. 패킷 보낸다.
		PlayerInfo pInfo = Global.PlayerInfo;
		if(null == pInfo)
			return;
		MainShipInfo mInfo = pInfo.CurrentMainShip;
		if(null == mInfo)
			return;

		if(mInfo.Detail.BuyType == BUY_TYPE.Core)
		{
			if(Global.PlayerInfo.Core < mInfo.Detail.UnLockPrice)
			{
				CommonMessageBox.Get.SendMsg("金币不足，请前往商店购买", CommonMessageBox.MessageType.Message_OK_NO, MainRecvFuncShop);
				return;
			}
		}
		else if(mInfo.Detail.BuyType == BUY_TYPE.Crystal)
		{
			if(Global.PlayerInfo.Crystal < mInfo.Detail.UnLockPrice)
			{
				CommonMessageBox.Get.SendMsg("宝石不足，请前往商店购买", CommonMessageBox.MessageType.Message_OK_NO, MainRecvFuncShop);
				return;
			}			
		}
	
		
		// The request identifies the player by user id and access token and the plane by its
		// instance Idx.
		REQ_UNLOCK_MAIN req = new REQ_UNLOCK_MAIN();
		req.userid = pInfo.UserID;
		req.accesstoken = Global.AccountInfo.AccessToken;
		req.flight_idx = mInfo.Idx;	
		QUseNetworkHelper.Get.SendUnlockMain(req);
	}
	/// <summary>
	/// Same flow as ReveMainPlane, priced with Detail.Price and sent as a sub unlock request.
	/// </summary>
	private void ReveSubPlane(bool isOk)
	{
		if(!isOk)
			return;
		//1단계. 금액이 되는지 안되는지 파악하여 구매탭으로 이동
		//2단계. 패킷 보낸다.
		PlayerInfo pInfo = Global.PlayerInfo;
		if(null == pInfo)
			return;
		SubShipInfo sInfo = pInfo.CurrentSub;
		if(null == sInfo)
			return;
		
		if(sInfo.Detail.BuyType == BUY_TYPE.Core)
		{
			if(Global.PlayerInfo.Core < sInfo.Detail.Price)
			{
				CommonMessageBox.Get.SendMsg("金币不足，请前往商店购买", CommonMessageBox.MessageType.Message_OK_NO, SubRecvFuncShop);
				return;
			}
		}
		else if(sInfo.Detail.BuyType == BUY_TYPE.Crystal)
		{
			if(Global.PlayerInfo.Crystal < sInfo.Detail.Price)
			{
				CommonMessageBox.Get.SendMsg("宝石不足，请前往商店购买", CommonMessageBox.MessageType.Message_OK_NO, SubRecvFuncShop);
				return;
			}			
		}

		
		REQ_UNLOCK_SUB req = new REQ_UNLOCK_SUB();
		req.userid = pInfo.UserID;
		req.accesstoken = Global.AccountInfo.AccessToken;
		req.flight_idx = sInfo.Idx;	
		QUseNetworkHelper.Get.SendUnlockSub(req);
	}
	/// <summary>
	/// On OK, opens the Core or Crystal purchase entry of the tagged bottom menu, matching the
	/// current main ship's BuyType; other BuyTypes open nothing.
	/// </summary>
	private void MainRecvFuncShop(bool isOk)
	{
		if(isOk) {
			MainShipInfo mInfo = Global.PlayerInfo.CurrentMainShip;
			GameObject obj = GameObject.FindWithTag("UI_CommonBottomMenu");
			if(obj !=null) 
			{
				CommonBottomMenu menu = obj.GetComponent<CommonBottomMenu>();
				if(menu !=null) 
				{
					if(mInfo.Detail.BuyType == BUY_TYPE.Core) {
						menu.OnClickEvent(CommonBottomMenu.EventType.Event_CoreBuy);	
					}
					else if(mInfo.Detail.BuyType == BUY_TYPE.Crystal) {
						menu.OnClickEvent(CommonBottomMenu.EventType.Event_CrystalBuy);
					}
				}
			}
		}
	}
	/// <summary>
	/// Sub counterpart of MainRecvFuncShop, keyed on the current sub's BuyType.
	/// </summary>
	private void SubRecvFuncShop(bool isOk)
	{
		if(isOk) {
			SubShipInfo sInfo = Global.PlayerInfo.CurrentSub;
			GameObject obj = GameObject.FindWithTag("UI_CommonBottomMenu");
			if(obj !=null) 
			{
				CommonBottomMenu menu = obj.GetComponent<CommonBottomMenu>();
				if(menu !=null) 
				{
					if(sInfo.Detail.BuyType == BUY_TYPE.Core) {
						menu.OnClickEvent(CommonBottomMenu.EventType.Event_CoreBuy);	
					}
					else if(sInfo.Detail.BuyType == BUY_TYPE.Crystal) {
						menu.OnClickEvent(CommonBottomMenu.EventType.Event_CrystalBuy);
					}
				}
			}
		}
	}
	/// <summary>
	/// Derives a popup index from the centered item: 0 when unlocked and 57 when locked. A locked
	/// main plane uses 58 for Invite or 59 for InLegion instead.
	/// </summary>
	private void UpdatePopUpScript()
	{
		GameObject centerItem = GetCenterItem();
		if(null == centerItem)
			return;
		
		PlaneItemUI itemEntity =  centerItem.GetComponent<PlaneItemUI>();

		int PopUpIndex = 0;
		
		if(itemEntity._IsLock)
		{
			PopUpIndex = 57;
			if(itemEntity._PlaneType == UI_PLANETYPE.MAINPLANE)
			{
				QDataPlaneAbility pl = QGameDataMgr.Get.FindPlaneAbilityData( itemEntity._ItemID);
			
				if(null == pl)
					return;

				switch(pl.BuyType)
				{
				case BUY_TYPE.Invite:
					PopUpIndex = 58;
					break;
				case BUY_TYPE.InLegion:
					PopUpIndex = 59;
					break;
				}
			}
		}
		bool next = (PopUpIndex == 0 ? false : true);
	}
	#endregion
	/// <summary>
	/// Reassigning ViewType to itself reruns the _ViewType setter, rebuilding the current grid and
	/// panels. Both upgrade panels then close, and XinShouManager moves from step 6 to 7.
	/// </summary>
	void OnBackSceneEvent()
	{
		//데이터 갱신 하여
		//갱신된 데이터 화면에 반영
		_ViewType = ViewType;

		SubUpgradePanelOnOff(false);
		MainUpgradePanelOnOff(false);

		if(XinShouManager.Instance.Step == 6)
		{
			XinShouManager.Instance.Step++;		
			JuQingManager.Instance.SetJuQing(XinShouManager.Instance.Step,XinShouManager.Instance.OnStep7);	
			GameObject.Destroy(GameObject.Find("XinShou"));
		}
	}

	void OnStartEvent()
	{
		// GameInfo is built from the current main ship before MainGameScene is loaded.
		Global.PlayerInfo.GameInfo = new GameInfo(Global.PlayerInfo.CurrentMainShip);
		Application.LoadLevel("MainGameScene");
	}

	#region NewPlaneGrade
	/// <summary>
	/// Opens and fills the upgrade panel for the centered item's type, parts upgrade for main
	/// planes and sub parts upgrade for subs; visibility is set before the items are created.
	/// </summary>
	public void UpdateUpgradePanel()
	{
		if(null != UpgradePanel) {
			PlaneItemUI entity = GetCenterItem().GetComponent<PlaneItemUI>();
			if(null != entity) {
				switch(entity._PlaneType)
				{
				case UI_PLANETYPE.MAINPLANE:
					UpgradePanel.GetComponent<PartsUpgradePanel>()._IsVisible = true;
					UpgradePanel.GetComponent<PartsUpgradePanel>().CreateMainItem();
					break;
				case UI_PLANETYPE.SUBPLANE:
					SubUpgradePanel.GetComponent<SubPartsUpgradePanel>()._IsVisible = true;
					SubUpgradePanel.GetComponent<SubPartsUpgradePanel>().CreateSubItem();
					break;
				}
			}
		}
	}
	#endregion
	#region NextButtonEvent
	public void OnEventChange(GameObject target)
	{
		// Any button not named Button_Next moves the grid the other way.
		bool isRight = (target.name == "Button_Next");
		
		PlaneItemUI entity = GetCenterItem().GetComponent<PlaneItemUI>();
		if(null == entity)
			return;

		switch(entity._PlaneType)
		{
		case UI_PLANETYPE.MAINPLANE:
			MainGrid.GetComponent<PlaneItemGrid>().MoveNextPlane(isRight);
			break;
		case UI_PLANETYPE.SUBPLANE:
			SubGrid.GetComponent<SubPlaneItemGrid>().MoveNextPlane(isRight);
			break;
		}

	}
	#endregion
	#region PartyBattle
	/// <summary>
	/// While group data reports a battle, shows the alarm with the member count and win flag;
	/// otherwise hides it.
	/// </summary>
	public void UpdatePartyBattle()
	{
		GroupData data = Global.GroupInfo.groupData;
		
		//베틀 결과가 옴.
		if(null != data && data.IsBattle())
		{
			BattleAlarmPanel._IsVisible = true;
			BattleAlarmPanel._PlayerCount = data.MemberPlayCount;
			BattleAlarmPanel._BattleVictory = data.IsWin();
		}
		else
		{
			BattleAlarmPanel._IsVisible = false;
		}
	}

	void Update()
	{
		// The countdown is recomputed each frame only while the alarm is visible.
		if (BattleAlarmPanel != null && BattleAlarmPanel._IsVisible == true) 
		{
			GroupData data = Global.GroupInfo.groupData;
		
			if(null == data)
				return;
			
			//베틀 결과가 옴.
			if(data.IsBattle()) 
			{
				TimeSpan tempTimer = Global.GroupInfo.groupData.myEndTime - System.DateTime.Now;
				
				// Any negative component means the end time has passed, so zeros are shown. Hours
				// use TotalHours, so 1 day 2 h 3 min 4 s shows as 26:03:04.
				if(tempTimer.Hours < 0 || tempTimer.Minutes < 0 || tempTimer.Seconds < 0) {
					BattleAlarmPanel._BattleTime = "00:00:00";
				}
				else {
					BattleAlarmPanel._BattleTime = string.Format("{0}:{1}:{2}", ((int)tempTimer.TotalHours).ToString("00"), tempTimer.Minutes.ToString("00"), tempTimer.Seconds.ToString("00"));
				}
			}
			
		}
	}
	#endregion
	#region new Panel

	/// <summary>
	/// Tweens the background panel to x 0 over 0.2 seconds with ease-out, keeping y and z;
	/// HidePlaneGrid does the same toward x 747.
	/// </summary>
	public void ShowPlaneGrid()
	{
		Vector3 tr = MainBgPanel.transform.localPosition;
		tr.x = 0;
		TweenPosition.Begin(MainBgPanel,0.2f,tr).method = UITweener.Method.EaseOut;
	}

	public void HidePlaneGrid()
	{
		Vector3 tr = MainBgPanel.transform.localPosition;
		tr.x = 747;
		TweenPosition.Begin(MainBgPanel,0.2f,tr).method = UITweener.Method.EaseOut;
	}

	#endregion
	/// <summary>
	/// Shows an OK-only message with no callback, and does nothing when no message box was found at
	/// Start.
	/// </summary>
	public void ShowMessage(string str)
	{
		if(MessageBox != null)
		{
			MessageBox.SendMsg(str,CommonMessageBox.MessageType.Message_OK, null);
		}
	}
}
