/*
 * Runs the lobby's party tab. On first use, Init finds the child panels, buttons, score gauges,
 * five member slot objects and one label per PartyLabelType, then fills the labels.
 * UpdatePartyState picks which panels and buttons show from the group data: no party, a party in
 * battle against a rival, a party that has applied, or an idle party. It also redraws every label,
 * whose text comes from group fields or from UI text entries. OnTabActive either shows the
 * no-party state or hides everything and requests group info, and Update refreshes the battle
 * countdown every frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PartyPanel: MonoBehaviour {

	/// <summary>
	/// Indexed by PartyLabelType; Init replaces this with a list holding one entry per label type.
	/// </summary>
	public List<GameObject>		                labels	 		 = null;
    /// <summary>
    /// UI text IDs in the same order as labels, used by the default case of GetLabelText; the
    /// MSG_None entries belong to labels that have their own case.
    /// </summary>
    public List<eUIText>                        texts            = null;

    public GameObject                           initPanel;
	public GameObject 		                    mainPanel;
	public GameObject                           subPanel;
		
	private GameObject 		                    buttonQuit;
	private GameObject 		                    buttonDisband;

	public GameObject 		                    bluePanel;
	public GameObject 		                    redPanel;
		
	public GameObject 		                    infoPanel;
	public GameObject 		                    PointPanel;
	
	public GameObject			                btnFindBattle;
	public GameObject			                btninvite;
	public GameObject			                btnComment;

	private CustomGauge                         myScoreGauge;
	private CustomGauge                         teamScoreGauge;

	/// <summary>
	/// Five member slot objects in display order; entry 0 shows the player's own slot.
	/// </summary>
	private List<GameObject>		            partyPlanes 	 = null;

	public GameObject 		                    imgFindOtherParty;
	public GameObject 		                    topMenu;
    public GameObject                           commonMessageBox;

	/// <summary>
	/// Makes Init run its lookups once; the nested Init call inside it returns at once because the
	/// flag is already set.
	/// </summary>
	private bool                                initControl = false;
	
	public enum PartyLabelType
	{
		InfoMessage = 0,
		PartyName,
		InfoPanelPartyBestScore,
		InfoPanelPartyBestScoreName,
		InfoPanelPartyRecordName,
		InfoPanelPartyTimeInfo,
		InfoPanelPartyWinCount,
		InfoPanelPartyWiningCount,
		InfoPanelPartyWinRecordName,
		PointPanelPartyName,
		PointPanelPartyPoint,
		PointPanelRivalName,
		PointPanelRivalPoint,
		PointPanelScoreInfo,
		RedPanelBattleCount,
		RedPanelTime,
		
		MaxPartyLabel
	}

    public enum PartyState
    {
        Invite,
        Ready,
        Battle
    }

	// Use this for initialization
	void Start () 
	{
		Init();
	}

	private void Init()
	{
		if(true == initControl)
		{
			return;
		}
		initControl = true;

        // init label
		labels = new List<GameObject>();
		// Pads the list with one null per label type, so InitLabel can assign by index.
		for (PartyLabelType label = PartyLabelType.InfoMessage; label < PartyLabelType.MaxPartyLabel; ++label)
		{
			labels.Add(null);
		}

        // The order must match PartyLabelType, because GetLabelText indexes this list by the enum
        // value.
        texts = new List<eUIText>();
		texts.Add(eUIText.MSG_None);                    // InfoMessage
        texts.Add(eUIText.MSG_None);                    // PartyName
        texts.Add(eUIText.MSG_None);                    // InfoPanelPartyBestScore
        texts.Add(eUIText.MSG_FormationBestScore);      // PartyBestScoreName
        texts.Add(eUIText.MSG_FormationRecord);         // PartyRecordName
        texts.Add(eUIText.MSG_FormationInfoTip1);       // PartyTimeInfo
        texts.Add(eUIText.MSG_None);                    // InfoPanelPartyWinCount
        texts.Add(eUIText.MSG_None);                    // InfoPanelPartyWiningCount
        texts.Add(eUIText.MSG_FormationVictoriesRecord);// PartyWinRecordName
        texts.Add(eUIText.MSG_None);                    // PointPartyName
        texts.Add(eUIText.MSG_None);                    // PointPartyPoint
        texts.Add(eUIText.MSG_None);                    // PointRivalName
        texts.Add(eUIText.MSG_None);                    // PointRivalPoint
        texts.Add(eUIText.MSG_FormationInfoTip2);       // PointScoreInfo
        texts.Add(eUIText.MSG_None);                    // RedPanelBattleCount
        texts.Add(eUIText.MSG_None);                    // RedPanelTime
		
		Init();
		
        initPanel   = Global.UtilFunction.GetChild(gameObject, "PartyInitPanel");
        mainPanel   = Global.UtilFunction.GetChild(gameObject, "PartyMainPanel");
		subPanel    = Global.UtilFunction.GetChild(gameObject,"SubPanel");

        buttonDisband = Global.UtilFunction.GetChild(gameObject,"Button_Disband");
        buttonQuit    = Global.UtilFunction.GetChild(gameObject,"Button_Quit");
		
        btnComment    = Global.UtilFunction.GetChild(gameObject,"Button_Edit");

		redPanel      = Global.UtilFunction.GetChild(subPanel,"SubPanelRed");
		bluePanel     = Global.UtilFunction.GetChild(subPanel,"SubPanelBlue");
		
		infoPanel     = Global.UtilFunction.GetChild(subPanel,"InfoPanel");
		PointPanel    = Global.UtilFunction.GetChild(subPanel,"PointPanel");
		
		btnFindBattle = Global.UtilFunction.GetChild(subPanel,"Button_FindBattle");
		btninvite     = Global.UtilFunction.GetChild(subPanel,"Button_Invite");

		GameObject   gauge     = Global.UtilFunction.GetChild(gameObject, "Gauge_Mine");
		myScoreGauge           = gauge.GetComponent<CustomGauge>();

		gauge                  = Global.UtilFunction.GetChild(gameObject, "Gauge_MyParty");
		teamScoreGauge         = gauge.GetComponent<CustomGauge>();

		// party member planes init
		partyPlanes       = new List<GameObject>();
		// Finds the objects PartyMemberPlane01 through PartyMemberPlane05.
		for(int i = 1; i < 6; ++i)
		{
			string path      = "PartyMemberPlane0" + i.ToString();
			partyPlanes.Add(Global.UtilFunction.GetChild(gameObject, path));
		}

		topMenu           = Global.UtilFunction.GetChild_AtLobby("CommonTopMenuPrefab");
        commonMessageBox  = Global.UtilFunction.GetChild_AtLobby("CommonMessageBox");
		imgFindOtherParty = Global.UtilFunction.GetChild_AtLobby("ImgFindOtherParty");

		InitLabel();
	}
	
	private void InitLabel()
	{
		// Init Label Control
		for (PartyLabelType label = PartyLabelType.InfoMessage; label < PartyLabelType.MaxPartyLabel; ++label)
		{
			// Each label object is found by its enum name, e.g. Label_PartyName.
			string path      = "Label_" + label.ToString();
			labels[(int)label]     = Global.UtilFunction.GetChild(gameObject, path);
			UpdateLabel(label);
		}
	}
	
	/// <summary>
	/// The text stays as it was when the label object, its text or its UILabel is missing, so a
	/// null from GetLabelText changes nothing.
	/// </summary>
	private void UpdateLabel(PartyLabelType type)
	{
		GameObject label = GetLabel(type);
		if(null == label)
		{
			return;
		}

		string strUIText = GetLabelText(type);
		if (strUIText == null)
		{
			return;
		}
        
        UILabel uiLabel = label.GetComponent<UILabel>();
        if(null == uiLabel)
        {
            return;
        }

        uiLabel.text = strUIText;
	}

	private void UpdateLabel()
	{
		for (PartyLabelType label = PartyLabelType.InfoMessage; label < PartyLabelType.MaxPartyLabel; ++label)
		{
			UpdateLabel(label);
		}
	}
	
	private GameObject GetLabel(PartyLabelType type)
	{
		return labels[(int)type];
	}
	
	/// <summary>
	/// Returns null when there is no group data or no UI text entry.
	/// </summary>
	private string GetLabelText(PartyLabelType type)
	{
        string 	 strUIText = null;
		switch (type)
		{
		case PartyLabelType.InfoPanelPartyBestScore:
        {
			if(Global.GroupInfo.groupData == null)
			{
				return null;
			}

            QDataUIText data = Global.GameDataMgr.FindUIText(eUIText.MSG_FormationPointCount);
            if(data == null)
            {
                return null;
            }
            strUIText = string.Format(data.Context, Global.GroupInfo.groupData.WeekHighScore);
		}
		break;
		case PartyLabelType.InfoPanelPartyWinCount:
        {
			if(Global.GroupInfo.groupData == null)
			{
				return null;
			}

            QDataUIText data = Global.GameDataMgr.FindUIText(eUIText.MSG_FormationWinCount);
            if(data == null)
            {
                return null;
            }
            strUIText = string.Format(data.Context, Global.GroupInfo.groupData.WinScore);
        }
		break;
		case PartyLabelType.InfoPanelPartyWiningCount:
        {
			if(Global.GroupInfo.groupData == null)
			{
				return null;
			}

            QDataUIText data = Global.GameDataMgr.FindUIText(eUIText.MSG_FormationVictoriesCount);
            if(data == null)
            {
                return null;
            }
            strUIText = string.Format(data.Context, Global.GroupInfo.groupData.KeepWin);
		}
		break;
		case PartyLabelType.InfoMessage:
        {
			if(Global.GroupInfo.groupData == null)
			{
				return null;
			}

            strUIText = Global.GroupInfo.groupData.Comment;
		}
		break;
		case PartyLabelType.PartyName:
        {
			if(Global.GroupInfo.groupData == null)
			{
				return null;
			}

            strUIText = Global.GroupInfo.groupData.Name;
        }
		break;
		case PartyLabelType.PointPanelPartyName:
        {
			if(Global.GroupInfo.groupData == null)
			{
				return null;
			}
			
            strUIText = Global.GroupInfo.groupData.Name;
        }
		break;
		case PartyLabelType.PointPanelPartyPoint:
        {
			if(Global.GroupInfo.groupData == null)
			{
				return null;
			}

            strUIText = Global.GroupInfo.groupData.Score.ToString();
        }
		break;
		case PartyLabelType.PointPanelRivalName:
        {
			if(Global.GroupInfo.groupData == null)
			{
				return null;
			}
			
            strUIText = Global.GroupInfo.groupData.EnemyName;
		}
		break;
		case PartyLabelType.PointPanelRivalPoint:
        {
			if(Global.GroupInfo.groupData == null)
			{
				return null;
			}

            strUIText = Global.GroupInfo.groupData.EnemyScore.ToString();
		}
		break;
		case PartyLabelType.RedPanelBattleCount:
        {
			if(Global.GroupInfo.groupData == null)
			{
				return null;
			}
			
            // Shows the member play count out of a fixed 30, e.g. (12/30).
            strUIText = "(" + Global.GroupInfo.groupData.MemberPlayCount.ToString() + "/30)";
		}
		break;
		case PartyLabelType.RedPanelTime:
		{
			if(Global.GroupInfo.groupData == null)
			{
				return null;
			}
			// Time left until the group's end time; once that time has passed, the label reads
			// 00:00:00.
			System.TimeSpan remain = Global.GroupInfo.groupData.myEndTime - DateTime.Now;
			if(remain.Hours < 0 || remain.Minutes < 0 || remain.Seconds <0)
			{
				strUIText = "00:00:00";
			}
			else
			{
				// Hours use TotalHours so that spans over a day keep counting: 1 day, 2 h, 5 min
				// and 9 s shows as 26:05:09.
				strUIText = string.Format("{0}:{1}:{2}",((int)remain.TotalHours).ToString("00"),remain.Minutes.ToString("00"),remain.Seconds.ToString("00"));
			}
		}
		break;
		default:
        {
            // Labels without their own case show the fixed UI text named in texts.
            QDataUIText data = Global.GameDataMgr.FindUIText(texts[(int)type]);
            if(data == null)
            {
                return null;
            }
            strUIText = data.Context;
        }
		break;
		}

		return strUIText;
	}
    
    public void UpdatePartyState()
    {
        VisibleControl();
        UpdateLabel();
    }

    public void UpdateComment()
    {
        UpdateLabel(PartyLabelType.InfoMessage);
    }

	private void VisibleControl()
	{
        Init();

        // Party Event OnOff Control
		if(!DataSerializeMgr.GetBool("OnPushPartyTab", false))
		{
            GameObject msgEventPanel = Global.UtilFunction.GetChild_AtLobby("PartyEventPopupPanel");
            if(null != msgEventPanel)
            {
                NGUITools.SetActive(msgEventPanel, true);
            }
			DataSerializeMgr.SetBool("OnPushPartyTab",true);
		}

		bool bInitPanelVisible = false;
		bool bMainPanelVisible = false;
		bool bRedPanelVisible  = false;
		bool bInfoPanelVisible = false;
		bool bScorePanelVisible= false;
		
		// Create a party or attend a party
		if(Global.GroupInfo.groupData == null)
		{
			// With no group, only the create-or-join panel shows, and the other controls keep
			// their previous state.
			bInitPanelVisible = true;
			NGUITools.SetActive(initPanel, bInitPanelVisible);
			NGUITools.SetActive(mainPanel, bMainPanelVisible);
		}
		else
		{
			bMainPanelVisible = true;
			bool bBtninviteVisible = false;
			
			// Battle party
			if(Global.GroupInfo.groupData.EnemyName.Length > 0)
			{
				bRedPanelVisible  = true;
				bScorePanelVisible = true;
			}
			else if(Global.GroupInfo.groupData.Applied)
			{
				bInfoPanelVisible = true;
				bBtninviteVisible = true;
			}
			else
			{
				bInfoPanelVisible = true;
			}
			
			// visible control
			NGUITools.SetActive(initPanel, bInitPanelVisible);
			NGUITools.SetActive(mainPanel, bMainPanelVisible);
			NGUITools.SetActive(redPanel, bRedPanelVisible);
			// The blue and red panels are exclusive.
			NGUITools.SetActive(bluePanel, !bRedPanelVisible);
			NGUITools.SetActive(infoPanel, bInfoPanelVisible);
			NGUITools.SetActive(PointPanel, bScorePanelVisible);
			
            NGUITools.SetActive(btnComment, Global.GroupInfo.groupData.IsCaptain());
			if(bMainPanelVisible)
			{
				bool		captain = false;
				if(Global.GroupInfo.groupData != null)
				{
					captain = Global.GroupInfo.groupData.IsCaptain();
				}
				// A captain can disband the party; other members can only quit.
				NGUITools.SetActive(buttonDisband, captain);
				NGUITools.SetActive(buttonQuit, !captain);
			}

			if(!bRedPanelVisible)
			{
				bool inviteButtonVisible = false;
				
				// Only the captain of a party that isn't full can invite; a full party that hasn't
				// applied gets the find-battle button instead.
				if(!Global.GroupInfo.groupData.IsMax() &&
				   Global.GroupInfo.groupData.IsCaptain())
				{
                    inviteButtonVisible = true;
				}

                NGUITools.SetActive(btninvite, inviteButtonVisible);
				NGUITools.SetActive(btnFindBattle, Global.GroupInfo.groupData.IsMax() && 
                                                            !Global.GroupInfo.groupData.Applied);
				NGUITools.SetActive(imgFindOtherParty, false);
				NGUITools.SetActive(imgFindOtherParty, bBtninviteVisible);
			}

            // battle panel, score gauge
            if(bScorePanelVisible)
            {
                // Score Gauge Control
                float totalScore = Global.GroupInfo.groupData.Score + 
                                   Global.GroupInfo.groupData.EnemyScore;
                // With no score on either side, the gauges default to 0.5 for the party and 0.1
                // for the player. Example: party 300, rival 100 and own 60 give 0.75 and 0.15.
                float myParty    = 0.5f;
                float myPlayer   = 0.1f;
                if(0.0f < totalScore)
                {
                    myParty      = (float)Global.GroupInfo.groupData.Score / totalScore;
                    myPlayer     = (float)Global.GroupInfo.groupData.MemberScore / totalScore;
                }
                teamScoreGauge.SetValue(myParty);
		        myScoreGauge.SetValue(myPlayer);
            }

			// Serve Member planes
            int myIndex = Global.GroupInfo.groupData.GetMyIndex();
            SetPartyMemberPlaneIndex(0, myIndex);
            
            int planeIndex = 1;
            for(int i = 0; i < 5; i++)
            {
                if(i == myIndex)
                {
                    continue;
                }
                SetPartyMemberPlaneIndex(planeIndex, i);
                planeIndex++;
            }
		}
	}

	// member plane visibe control
	void SetPartyMemberPlaneIndex(int index,int memberIndex)
	{
		// Slot objects without a PartyMemberSlot are skipped.
		PartyMemberSlot slot = partyPlanes[index].GetComponent<PartyMemberSlot>();
		if(null == slot)
		{
			return;
		}
        slot.SetIndex(memberIndex);
    }

	// Update is called once per frame
	void Update () {
        
        // time refresh
        if(Global.GroupInfo.groupData == null ||
           Global.GroupInfo.groupData.myEndTime < DateTime.Now)
        {
            return;
        }
        UpdateLabel(PartyLabelType.RedPanelTime);
	}

	private void OnTabActive()
	{
        // With no group ID there is nothing to fetch, so the no-party state shows at once.
        if(string.IsNullOrEmpty(Global.PlayerInfo.GroupID))
        {
            VisibleControl();    
        }else
        {
            // Hide all child object while waiting
            for(int i = 0; i < transform.GetChildCount(); i++)
            {
                NGUITools.SetActive(transform.GetChild(i).gameObject, false);
            }

            // request about group information to server
		    REQ_GROUP_INFO info    = new REQ_GROUP_INFO();
		    info.accesstoken       = Global.AccountInfo.AccessToken;
		    info.userid            = Global.PlayerInfo.UserID;
		    QUseNetworkHelper.Get.SendGroupInfo(info); 
        }
	}

    private void OnEventClick(GameObject sendObj)
	{
		if(null != topMenu)
		{
			// Asks the top menu to switch to the Panel_Hanger tab.
			topMenu.SendMessage("OnTabChangeRequest", TopMenuEvent.TopMenuPanelType.Panel_Hanger);
		}
	}
}
