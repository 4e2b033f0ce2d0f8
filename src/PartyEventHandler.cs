/*
 * Turns a click into a party action: OnClick sends a message named after eventState to this
 * object, so each state value must match a method here. Creating, leaving, disbanding and comment
 * editing go through the lobby's CommonMessageBox. Its OK/NO callback builds a request carrying
 * the user id and access token and sends it through QUseNetworkHelper. Inviting, starting and
 * refreshing send at once. Creating a party takes two boxes: a confirmation, then a name input
 * whose text becomes the group name.
 */
using UnityEngine;

public class PartyEventHandler : MonoBehaviour
{
	public PartyEventState eventState;
	public GameObject messageBox;
	public GameObject HandlerOb;
	public FriendData friendData;
	public GameObject commonMessageBox;
	
	void Start()
	{
		Init();
	}
	
	void Init()
	{
		// Looked up by name in the lobby. If it is not found yet, Update retries each frame and
		// several handlers retry before use.
		messageBox = Global.UtilFunction.GetChild_AtLobby("CommonMessageBox");
	}
	
	void Update()
	{
		if( null == messageBox )
		{
			messageBox = Global.UtilFunction.GetChild_AtLobby("CommonMessageBox");
		}
	}
	
	void OnClick()
	{
		// SendMessage calls a method of that name on every component of this GameObject; a state
		// named OnRefresh, for example, runs OnRefresh.
		SendMessage( eventState.ToString() );
	}
	
	void OnPartyCreate()
	{
		if( null == messageBox )
		{
			Init();
		}
		
		NGUITools.SetActive(messageBox, true);
		
		// Only a yes answer leads on to the name prompt.
		System.Action<bool> func = OnPartyCreateAccept;
		CommonMessageBox comp = messageBox.GetComponent<CommonMessageBox>();
		
		
		QDataMessage message = Global.GameDataMgr.FindMessage((int)eMessage.MSG_FormationCreation);
		comp.SendMsg(message.Context, CommonMessageBox.MessageType.Message_OK_NO, func);
	}
	
	void OnPartyCreateAccept(bool yes)
	{
		if(!yes)	
			return;
		
		if( null == messageBox )
		{
			Init();
		}
		NGUITools.SetActive(messageBox, true);
		
		System.Action<bool> func = OnCreateParty;
		CommonMessageBox comp = messageBox.GetComponent<CommonMessageBox>();
		
		
		QDataMessage message = Global.GameDataMgr.FindMessage((int)eMessage.MSG_FormationNameInput);
	    // The input is cleared and capped at 16 characters before the name prompt opens, so an
	    // earlier entry does not carry over.
	    comp.SetInputString(string.Empty);
	    comp.SetInputMaxChar(16);
		comp.SendMsg(message.Context, CommonMessageBox.MessageType.Message_INPUT_OK_NO, func);
	}

	/// <summary>
	/// Activates the invite panel, initialises it and resets its scroll list height, then activates
	/// the whole panel hierarchy.
	/// </summary>
	void OnOpenIvitePopup()
	{
		GameObject panel = Global.UtilFunction.GetChild_AtLobby("PartyInvitePopupPanel");
		NGUITools.SetActive(panel, true);
		
		PartyInvitePopup comp = panel.GetComponent<PartyInvitePopup>();
		comp.Init();
		
		InviteScrollMng InviteList = panel.GetComponentInChildren<InviteScrollMng>();
		InviteList.InitDrawHeight(); 
		
		panel.SetActiveRecursively( true );
	}
	
	/// <summary>
	/// Sends the invite without asking for confirmation. OnPartyInvite sends the same request from
	/// a confirm box's yes answer.
	/// </summary>
	void OnInvitePartyMember()
	{
		REQ_GROUP_INVITE reqData = new REQ_GROUP_INVITE();

		reqData.friendid = friendData.FriendID;
		reqData.accesstoken = Global.AccountInfo.AccessToken;
		reqData.userid = Global.PlayerInfo.UserID;
			
		QUseNetworkHelper.Get.SendGroupInvite( reqData );
		
	}
	
	void OnCancleParty()
	{
		NGUITools.SetActive(messageBox, true);

		// Confirming here runs OnPartyDisband, which sends a leave request.
		System.Action<bool> func = OnPartyDisband;
		CommonMessageBox comp = messageBox.GetComponent<CommonMessageBox>();
		QDataMessage message = Global.GameDataMgr.FindMessage((int)eMessage.MSG_FormationQuit);
		comp.SendMsg(message.Context, CommonMessageBox.MessageType.Message_OK_NO, func);
	}

	void OnOutParty()
	{
		NGUITools.SetActive(messageBox, true);

		// Confirming here runs OnPartyQuit, which sends a destroy request.
		System.Action<bool> func = OnPartyQuit;
		CommonMessageBox comp = messageBox.GetComponent<CommonMessageBox>();
		QDataMessage message = Global.GameDataMgr.FindMessage((int)eMessage.MSG_FormationDissolution);
	    comp.SetInputString(string.Empty);
		comp.SendMsg(message.Context, CommonMessageBox.MessageType.Message_OK_NO, func);
	}
	
	void OnPartyGameStart()
	{
		REQ_GROUP_REQUEST reqData = new REQ_GROUP_REQUEST();
		
		reqData.accesstoken = Global.AccountInfo.AccessToken;
		reqData.userid = Global.PlayerInfo.UserID;
		
		QUseNetworkHelper.Get.SendGroupRequest( reqData );
	}
	
	void OnRefresh()
	{
		REQ_GROUP_INFO reqData = new REQ_GROUP_INFO();
		
		reqData.accesstoken = Global.AccountInfo.AccessToken;
		reqData.userid = Global.PlayerInfo.UserID;
		
		QUseNetworkHelper.Get.SendGroupInfo( reqData );
	}
	
	public void OnPartyInvite(bool bYes)
	{
		if(bYes)
		{
			
			REQ_GROUP_INVITE reqData = new REQ_GROUP_INVITE();

			reqData.friendid = friendData.FriendID;
			reqData.accesstoken = Global.AccountInfo.AccessToken;
			reqData.userid = Global.PlayerInfo.UserID;
			
			QUseNetworkHelper.Get.SendGroupInvite( reqData );
		}
	}
	
	public void OnCreateParty(bool bYes)
	{
		if (bYes)
	    {
		
		CommonMessageBox comp = messageBox.GetComponent<CommonMessageBox>();
		REQ_GROUP_CREATE reqData = new REQ_GROUP_CREATE();
		
		reqData.accesstoken = Global.AccountInfo.AccessToken;
		reqData.userid = Global.PlayerInfo.UserID;
		// The group name is the text typed into the box. An empty name returns before anything is
		// sent, and the comment is always the default text.
		reqData.groupname = comp.GetInputString();		
		QDataUIText defaultText = Global.GameDataMgr.FindUIText(eUIText.MSG_FormationDefaultText);
		
		
		reqData.comment = defaultText.Context;
		
		if(reqData.groupname.Length == 0)
			return;
		
		QUseNetworkHelper.Get.SendGroupCreate( reqData );
	    }
	}
	
	void OnEditPartyMessage()
	{
		if( null == messageBox )
		{
			Init();
		}
		
		NGUITools.SetActive(messageBox, true);

		
		System.Action<bool> func = OnChageComment;
		CommonMessageBox comp = messageBox.GetComponent<CommonMessageBox>();
		
		
		QDataMessage message = Global.GameDataMgr.FindMessage((int)eMessage.MSG_FormationCommentEdit);
		// The box is prefilled with the current group comment and capped at 16 characters.
		comp.SetInputString(Global.GroupInfo.groupData.Comment);	
		comp.SetInputMaxChar(16);
		
		comp.SendMsg(message.Context, CommonMessageBox.MessageType.Message_INPUT_OK_NO, func);
	}

	public void OnChageComment(bool bYes)
	{
		if(bYes)
		{
		
			REQ_GROUP_COMMENT reqData = new REQ_GROUP_COMMENT();
			
			reqData.userid = Global.PlayerInfo.UserID;
			reqData.accesstoken = Global.AccountInfo.AccessToken;
			
			CommonMessageBox comp = messageBox.GetComponent<CommonMessageBox>();
			// The new comment is whatever the input box holds when yes is pressed.
			reqData.comment = comp.GetInputString();		
			QUseNetworkHelper.Get.SendGroupComment( reqData );
		}
	}
			
	void OnPartyQuit(bool bYes)
	{
		if(!bYes)
			return;
		
		REQ_GROUP_DESTROY reqData = new REQ_GROUP_DESTROY();
		
		reqData.accesstoken = Global.AccountInfo.AccessToken;
		reqData.userid = Global.PlayerInfo.UserID;
		
		QUseNetworkHelper.Get.SendGroupDestroy( reqData );
	}	
	
	void OnPartyDisband(bool bYes)
	{
		if(!bYes)
			return;
		
		REQ_GROUP_LEAVE reqData = new REQ_GROUP_LEAVE();
		
		reqData.accesstoken = Global.AccountInfo.AccessToken;
		reqData.userid = Global.PlayerInfo.UserID;
		QUseNetworkHelper.Get.SendGroupLeave( reqData );		
	}	
}
