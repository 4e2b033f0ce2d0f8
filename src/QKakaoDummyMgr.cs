/*
 * Drives login, local user, friend and logout flows through in-process events. Each Send method
 * raises an event that Awake wires to a private handler in the same class. Start sends a login,
 * whose handler marks the session as started, sets the player token and requests local user info.
 * Friend info is filled from the game's friend-list data table, and logging out reloads the login
 * scene.
 */
using System;

using UnityEngine;

public class QKakaoDummyMgr : MonoBehaviour
{
	static QKakaoDummyMgr m_instance = null;
	/// <summary>
	/// Returns the existing instance, searching the scene first and creating a new GameObject with
	/// the component only if none is found.
	/// </summary>
	public static QKakaoDummyMgr Get
	{
		get
		{	
			if (null == m_instance)
			{
				m_instance = (QKakaoDummyMgr)FindObjectOfType(typeof(QKakaoDummyMgr));
				if (null == m_instance)
				{
					GameObject go = new GameObject("QKakaoDummyMgr");
					m_instance = (QKakaoDummyMgr)go.AddComponent(typeof(QKakaoDummyMgr));
				}
			}
			return m_instance;
		}
	}

	public void SendLogin()
	{// 카카오 로그인
		LoginEvent();
	}
	public void SendLocalUser()
	{// 로그인 유저 정보
		LocalUserEvent();
	}
	public void SendLogOut()
	{// 로그아웃
		LogOutEvent();
	}
	public void SendFriendInfo()
	{// 친구 정보
		FriendInfoEvent();
	}
	public void SendFriendSendMessage()
	{// 내번 주 하트
		FriendSendMessageEvent();
	}
	public void SendUnRegister()
	{
		UnRegisterEvent();
	}

	/// <summary>
	/// This field is static, so it is shared by every instance, and every login after the first one
	/// is ignored.
	/// </summary>
	public static bool	bInit			= false;

	private void eventLogin()
	{
		if( bInit == true )
			return;

		bInit = true;
		Global.PlayerInfo.KakaoToken = "1";
		SendLocalUser();
	}
	private void eventLocalUser()
	{
	}
	private void eventLogOut()
	{
		Application.LoadLevel( "LoginScene");
	}

	private void eventFriendInfo()
	{
		
		DataTableType list = QGameDataMgr.Get.GetDataTable( GAME_DATA_TYPE.eFriendList);
		foreach (QDataFriendList itor in list.Values)
		{
			// The table row whose account matches the player's own id only sets the player's name.
			// Every other row becomes a friend with ranking zero and no invite sent.
			if( String.Compare(itor.AccountID, Global.PlayerInfo.UserID) == 0)
			{
				Global.PlayerInfo.UserName = itor.FriendProfile;
				continue;
			}
			{
				FriendData  xFriendData = new FriendData();
				xFriendData.FriendID = itor.AccountID;
				xFriendData.szName	 = itor.FriendProfile;
				xFriendData.nRanking = 0;

				xFriendData.bSendInvite = false;
				xFriendData.KakaoImage = KakaoManager.Get.GetKakaoNoneImage();

				Global.PlayerInfo.FriendInfo.FriendDataList.Add(xFriendData);
			}
		}

	}
	private void eventFriendSendMessage()
	{
	}
	private void eventUnRegister()
	{
	}
	//##############################################################################################

	private void Awake()
	{
		// Handlers are attached here, before Start runs SendLogin, so the first login event
		// already has a subscriber.
		LoginEvent += new LoginEventHandler (eventLogin);
		LocalUserEvent += new LocalUserEventHandler (eventLocalUser);
		LogOutEvent += new LogOutEventHandler (eventLogOut);
		FriendInfoEvent += new FriendInfoEventHandler (eventFriendInfo);
		FriendSendMessageEvent += new FriendSendMessageHandler (eventFriendSendMessage);
		UnRegisterEvent += new UnRegisterEventHandler (eventUnRegister);
	}
	void Start()
	{
		SendLogin();
		
	}

	//##############################################################################################
	public delegate void LoginEventHandler();
	public event LoginEventHandler LoginEvent;

	public delegate void LocalUserEventHandler();
	public event LocalUserEventHandler LocalUserEvent;

	public delegate void LogOutEventHandler();
	public event LogOutEventHandler LogOutEvent;
	
	public delegate void FriendInfoEventHandler();
	public event FriendInfoEventHandler FriendInfoEvent;

	public delegate void FriendSendMessageHandler();
	public event FriendSendMessageHandler FriendSendMessageEvent;

	public delegate void UnRegisterEventHandler();
	public event UnRegisterEventHandler UnRegisterEvent;


	void Update()
	{

	}
	//##############################################################################################
}
