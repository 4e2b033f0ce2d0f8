/*
 * Holds the signed-in player's profile, currencies, statistics, ship loadout, messages and friend
 * score data, and mirrors many of these values into PlayerPrefs as strings. The constructor calls
 * Reset to create the Inventory, FriendInfo, GameTicket and rank list. OnInit must run after that:
 * it fills those objects from a server init response and from PlayerPrefs, seeds default keys on
 * first run, rebuilds main and sub ships from encoded entries, and adds game tickets for the time
 * since the last stored login. Properties backed by m_ fields write their key on every set, so
 * OnInit's reloads also rewrite those keys. Ship selection is kept as Idx values that are looked
 * up in Inventory on each read.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PlayerInfo
{
	/// <summary>
	/// Only the Idx of the selected main ship is kept; CurrentMainShip looks it up in Inventory on
	/// every read. OnInit loads it from the "mainShipIdx" key.
	/// </summary>
	private int mainShipIdx;
	/// <summary>
	/// Set only through the LastMainShip setter; OnInit does not load it, so it stays 0 until
	/// something assigns a ship.
	/// </summary>
	private int lastmainShipIdx;
	/// <summary>
	/// Idx of the equipped sub ship, loaded by OnInit from "subShipIdx". 0 stands for no sub and is
	/// what CurrentSub's setter stores for null; the default sub entries use Idx 1 to 4, so 0
	/// matches none of them.
	/// </summary>
	private int subShipIdx;
	private int lastsubShipIdx;
	/// <summary>
	/// These backing fields are mirrored to PlayerPrefs by their property setters. Assigning a
	/// field directly skips that write.
	/// </summary>
	private int m_Core;
	private int m_Crystal;
	private long m_HighScore;
	private long m_RecentScore;

	private int m_TotalPlayCount;
	private int m_TotalCore;
	private int m_TotalBossKill;
	private int m_TotalKill;
	private int m_HighScoreFlight;
	private int m_HighBossKill;
	private int m_HighKill;

	/// <summary>
	/// Holds a DateTime.Ticks value (100-nanosecond units). OnInit treats 0 as a first login when
	/// it computes ticket recharge.
	/// </summary>
	private long m_LastLoginDataForLong;
	/// <summary>
	/// OnInit seeds 3600 when the key is missing. The value is used both as the recharge interval
	/// and in the remaining-time arithmetic of OnInit.
	/// </summary>
	private int m_TimeToUpdateGameTicket; //초

	public PlayerInfo()
	{
		// Reset must run here so that Inventory, GameTicket and FriendInfo exist before OnInit and
		// the ship properties dereference them.
		Reset();
	}

	public int Core
	{
		get { return m_Core; }
		// Every set writes the value as a decimal string under the key "Core". The other persisted
		// properties follow the same pattern, each with its own key.
		set {
			m_Core = value;
			PlayerPrefs.SetString("Core", m_Core.ToString());
		}
	}
	
	public int Crystal
	{
		get { return m_Crystal; }
		set {
			m_Crystal = value;
			PlayerPrefs.SetString("Crystal", m_Crystal.ToString());
		}
	}
	
	public Inventory Inventory
	{
		get; set;
	}

	public GameTicket GameTicket
	{
		get; set;
	}

	public GameInfo GameInfo
	{
		get; set;
	}

	public FriendInfo FriendInfo
	{
		get; set;
	}

	/// <summary>
	/// Replaces the owned sub-objects with fresh instances. MsgList and ScoreDataList are not
	/// created here; they stay null until OnInit, so the score and message lookups that have no
	/// null check need OnInit to have run first.
	/// </summary>
	public void Reset()
	{
		Inventory = new Inventory();
		FriendInfo = new FriendInfo();
		RankDataList = new List<RankData>();
		GameTicket = new GameTicket();
		StarReceiveState = true;
	}

	public bool StarReceiveState //일일 지급이 완료되었는가( false:완료 )
	{
		get; set;
	}

	public string UserID
	{
		get; set;
	}

	public string KakaoToken
	{
		get; set;
	}

	public string UserName
	{
		get; set;
	}
	
	public string ProfileImageUrl
	{
		get; set;
	}
	
	public Texture2D Photo
	{
		get; set;
	}
	
	public bool DownloadPhoto
	{
		get; set;
	}
	
	public DateTime JoinDate
	{
		get; set;
	}

	public long HighScore
	{
		get { return m_HighScore; }
		set {
			m_HighScore = value;
			PlayerPrefs.SetString("HighScore", m_HighScore.ToString());
		}
	}
	
	public long RecentScore
	{
		get { return m_RecentScore; }
		set {
			m_RecentScore = value;
			PlayerPrefs.SetString("RecentScore", m_RecentScore.ToString());
		}
	}

	public int MsgCount
	{
		get; set;
	}

	public int CheckInCount{ //하루에 쿠폰을 얼마나 지급받았는가 logout접속하면 0으로 리셋 (최대 3개)
		get; set;
	}

	public bool CheckInReward{ //하루 로그인 쿠폰보상을 받았는가
		get; set;
	}

	public int InviteCount{ //초대 쿠폰을 어디까지 받았는가(totalcount로 보면 됌)
		get; set;
	}

	/// <summary>
	/// Null until OnInit creates it. SetScoreData, GetScoreData and UpdateScoreData iterate it
	/// without checking for null.
	/// </summary>
	public List<ScoreData> ScoreDataList {
		get; set;
	}

	// 서버쪽에는 무시, 클라 전용
	// 상태값에 따라 업데이트 및 정렬기준이 변경되니 갱신후 UI 업데이트 필요
	public List<RankData> RankDataList {
		get;set;
	}

	/// <summary>
	/// Null until OnInit. GetGiftCount and GetPartyInviteCount return 0 for null, but DeleteMessage
	/// and GetMessage iterate it directly.
	/// </summary>
	public List<MsgData> MsgList{
		get;set;
	}

	public int Rank
	{
		get; set;
	}
	
	public string GroupID
	{
		get; set;
	}

	//--------------통계에 사용되는 요소들--------------------------------------------
	public int TotalPlaytime
	{
		get; set;
	}

	//누적 플레이목표
	public int TotalPlayCount
	{
		get { return m_TotalPlayCount; }
		set {
			m_TotalPlayCount = value;
			PlayerPrefs.SetString("TotalPlayCount", m_TotalPlayCount.ToString());
		}
	}
	
	//누적 코어목표
	public int TotalCore
	{
		get { return m_TotalCore; }
		set {
			m_TotalCore = value;
			PlayerPrefs.SetString("TotalCore", m_TotalCore.ToString());
		}
	}

	//누적 보스웨이브 파괴목표
	public int TotalBossKill
	{
		get { return m_TotalBossKill; }
		set {
			m_TotalBossKill = value;
			PlayerPrefs.SetString("TotalBossKill", m_TotalBossKill.ToString());
		}
	}

	//누적 펠로우 파괴목표
	public int TotalKill
	{
		get { return m_TotalKill; }
		set {
			m_TotalKill = value;
			PlayerPrefs.SetString("TotalKill", m_TotalKill.ToString());
		}
	}

	//단일 런에서의 생존시간기록 목표
	public int HighScoreFlight
	{
		get { return m_HighScoreFlight; }
		set {
			m_HighScoreFlight = value;
			// Passes the getter rather than the field, but both hold the value that was just
			// assigned.
			PlayerPrefs.SetString("HighScoreFlight", HighScoreFlight.ToString());
		}
	}

	//단일 런에서의 보스웨이브 파괴 횟수 목표
	public int HighBossKill
	{
		get { return m_HighBossKill; }
		set {
			m_HighBossKill = value;
			PlayerPrefs.SetString("HighBossKill", m_HighBossKill.ToString());
		}
	}

	// 단일 런에서의 Kill횟수 목표
	public int HighKill
	{
		get { return m_HighKill; }
		set {
			m_HighKill = value;
			PlayerPrefs.SetString("HighKill", m_HighKill.ToString());
		}
	}

	// core 왕관 
	public int CoreKing{ //corekill 왕관(1~3)
		get; set;
	}

	public int InviteKing{ //초대 왕관(1~3)
		get; set;
	}

	public int ProudKing{ //바보 왕관(1~3)
		get; set;
	}

	public int GoldCardKing{ //GoldCard 왕관(1~3)
		get; set;
	}

	public int GroupKing{ //Group 왕관(1~3)
		get; set;
	}
	//------------------------------------------------------------------------------------

	//------------------------------------일주일 리셋 항목들-------------------------------------------------	
	public bool FirstLoginInWeek{ //그 주에 첫 로그인인가
		get; set;
	}

	public long LastRecentScore //랭킹보상에 반영될 점수가 갱신되지 않았을 시 얘가 저장된다
	{
		get; set;
	}

	public DateTime ResetDate{ //일일리셋을 위한 정보
		get; set;
	}

	public long LastLoginDataForLong
	{
		get { return m_LastLoginDataForLong; }
		set {
			m_LastLoginDataForLong = value;
			// The key keeps the field's m_ prefix, unlike the other persisted properties; OnInit
			// reads and seeds the same key.
			PlayerPrefs.SetString("m_LastLoginDataForLong", m_LastLoginDataForLong.ToString());
		}
	}

	public int TimeToUpdateGameTicket //게임티켓이 추가되는 시간(단위는 초: 3600이 기본 1시간)
	{
		get { return m_TimeToUpdateGameTicket; }
		set {
			m_TimeToUpdateGameTicket = value;
			PlayerPrefs.SetString("TimeToUpdateGameTicket", m_TimeToUpdateGameTicket.ToString());
		}
	}

    //----------------------------쪽지보내기/그룹가입허가-------------

    //에너지 쪽지~~허가여부
    public bool AcceptableMsg
	{
		get; set;
	}

    //그룹가입파일 허가여부
    public bool AcceptableGroup
	{
		get; set;
	}

    //이벤트를 시작했냐 status바 아이콘으로 사용
    public bool EventNotice
	{
		get; set;
	}

    //-------------------------------------------------------

    //------------------플레이어기체 보관--------------------
    public MainShipInfo CurrentMainShip
	{
		get {
			// A missing Idx is logged and null is returned, so callers must handle null. For
			// example, a stored mainShipIdx of 7 with only six main ships loaded gives null.
			MainShipInfo mainShipInfo = Inventory.FindMainShip(mainShipIdx);
			if (mainShipInfo == null) {
				Debug.LogError(string.Format("메인 기체를 가지고 있지 않다. idx({0})", mainShipIdx));
			}
			return mainShipInfo;
		}
		set {
			// value must not be null because value.Idx is read first. A ship that is not in
			// Inventory is logged, added, and then selected, so after a set the getter always
			// finds it.
			if (Inventory.FindMainShip(value.Idx) == null)
			{
				Debug.LogError (string.Format ("메인 기체를 가지고 있지 않다. idx({0}, id({1})", value.Idx, value.Id));
				Inventory.Add (value);
			}

			mainShipIdx = value.Idx;
		}
	}

    public MainShipInfo LastMainShip
    {
        get
        {
            // Same lookup as CurrentMainShip but on lastmainShipIdx; until the setter runs, this
            // looks up Idx 0.
            MainShipInfo mainShipInfo = Inventory.FindMainShip(lastmainShipIdx);
            if (mainShipInfo == null)
            {
                Debug.LogError(string.Format("메인 기체를 가지고 있지 않다. idx({0})", lastmainShipIdx));
            }
            return mainShipInfo;
        }
        set
        {
            // Same add-if-missing rule as CurrentMainShip's setter, recorded in lastmainShipIdx.
            if (Inventory.FindMainShip(value.Idx) == null)
            {
                Debug.LogError(string.Format("메인 기체를 가지고 있지 않다. idx({0}, id({1})", value.Idx, value.Id));
                Inventory.Add(value);
            }

            lastmainShipIdx = value.Idx;
        }
    }

    public SubShipInfo CurrentSub
	{
		get { 
			// Unlike the main ship getter, a missing Idx returns null without logging, because 0
			// (no sub) is a normal state.
			return Inventory.FindSubShip(subShipIdx);
		}
		set { 
			// 서브 장착 해제.
			if (value != null)
			{
				// A sub that is not in Inventory is only logged, not added, and its Idx is still
				// stored, so the getter can return null right after a set.
				if (Inventory.FindSubShip(value.Idx) == null)
				{
					Debug.LogError (string.Format ("서브 기체를 가지고 있지 않다. idx({0}, id({1})", value.Idx, value.Id));
				}

				subShipIdx = value.Idx;
			}
			else
			{
				subShipIdx = 0;
			}
		}
	}

    public SubShipInfo LastSub
    {
        get
        {
            // Same as CurrentSub but reads lastsubShipIdx, which starts at 0 and is not loaded by
            // OnInit.
            return Inventory.FindSubShip(lastsubShipIdx);
        }
        set
        {
            // 서브 장착 해제.
            if (value != null)
            {
                // Same rules as CurrentSub's setter: null stores 0, and an unknown sub is logged
                // but its Idx is kept.
                if (Inventory.FindSubShip(value.Idx) == null)
                {
                    Debug.LogError(string.Format("서브 기체를 가지고 있지 않다. idx({0}, id({1})", value.Idx, value.Id));
                }

                lastsubShipIdx = value.Idx;
            }
            else
            {
                lastsubShipIdx = 0;
            }
        }
    }
    //-------------------------------------------------------

    //-------------------------쪽지에 관한 메서드--------------
    public void DeleteMessage(string messageID)
	{
		// The literal "ALL" is a sentinel, not a message ID. It removes every message that is not
		// a GroupInvite, so group invites survive a bulk delete.
		if(messageID == "ALL"){ //전부 지우기 (파티초대 이외)
			// Matches are collected first because removing from a List while a foreach walks it
			// makes the enumerator throw.
			List<MsgData> toDelete = new List<MsgData>();
			foreach(MsgData item in this.MsgList){
				if(item.MsgType != (int)eMessageType.GroupInvite)
				{
					toDelete.Add(item);
				}
			}
			foreach(MsgData item in toDelete)
			{
				this.MsgList.Remove(item);
			}
			return;
		}
		foreach(MsgData item in this.MsgList){
			if(item.MsgID == messageID){
				// Removing inside the loop works here only because the method returns right away.
				// Only the first message with this ID is removed.
				this.MsgList.Remove(item);
				return;
			}
		}
	}

	/// <summary>
	/// Counts messages that are not GroupInvite. Together with GetPartyInviteCount it adds up to
	/// MsgList.Count, and both give 0 when MsgList is null.
	/// </summary>
	public int GetGiftCount()
	{
		if(MsgList == null)
		{
			return 0;
		}
		int Count = 0;
		foreach(MsgData item in this.MsgList){
			if(item.MsgType != (int)eMessageType.GroupInvite)
			{
				Count += 1;
			}
		}

		return Count;
	}

	/// <summary>
	/// Counts only GroupInvite messages; this is the complement of GetGiftCount.
	/// </summary>
	public int GetPartyInviteCount()
	{
		if(MsgList == null)
		{
			return 0;
		}
		int Count = 0;
		foreach(MsgData item in this.MsgList){
			if(item.MsgType == (int)eMessageType.GroupInvite)
			{
				Count += 1;
			}
		}
		
		return Count;
	}

	//해당 messageID를 가진 MsgData클래스를 넘겨준다. 없으면 null이다.
	public MsgData GetMessage(string messageID){
		// Linear scan that returns the first matching ID. Duplicate IDs past the first are never
		// returned.
		foreach(MsgData item in this.MsgList){
			if(item.MsgID == messageID){
				return item;
			}
		}
		return null;
	}
    //-------------------------------------------------------

    //------------ScoreData 메서드--------------------------
    //수신된 점수는 초기화되고 정해진 시간 후에 text로 출력된다 
    public void SetScoreData(string UserID, int NextStarSec){
		// Only updates an existing entry. An unknown UserID changes nothing and no entry is added;
		// use UpdateScoreData to insert.
		foreach(ScoreData data in ScoreDataList){
			if(string.Compare(UserID, data.Id) == 0){
				data.NextSendSecond = NextStarSec;
				return;
			}
		}
	}
	
	/// <summary>
	/// Linear scan by Id that returns the first match, or null when there is none.
	/// </summary>
	public ScoreData GetScoreData(string UserID){
		foreach(ScoreData data in ScoreDataList){
			if(string.Compare(UserID, data.Id) == 0){
				return data;
			}
		}
		return null;
	}

	public string GetFriendName(string friendID)
	{
		// The player's own ID maps to UserName before any friend list is checked. Then the regular
		// friend list is searched before the invite list, and an unknown ID yields an empty string
		// rather than null.
		if(UserID == friendID)
		{
			return UserName;
		}
		foreach(FriendData item in this.FriendInfo.FriendDataList){
			if(string.Compare(item.FriendID, friendID) == 0){
				return item.szName;
			}
		}
		foreach(FriendData item in this.FriendInfo.InviteFriendDataList){
			if(string.Compare(item.FriendID, friendID) == 0){
				return item.szName;
			}
		}

		return string.Empty;
	}

	//친구데이터들에게 벌칙을 업데이트한다. 파티초대에서 사용--------
	public void UpdateFriendData(List<ScoreData> listScore)
	{
		// Copies each score entry's NextGroupInvite into the matching friend's
		// groupInvitePaneltyTime. Entries with no matching friend are skipped.
		foreach(ScoreData item in listScore)
		{
			FriendData data = GetFriendData(item.Id);
			if(data == null)
				continue;
			data.groupInvitePaneltyTime = item.NextGroupInvite;
		}
	}

	/// <summary>
	/// Same search order as GetFriendName (friends, then invite list) but without the own-ID check,
	/// so passing UserID returns null unless the player also appears in a list.
	/// </summary>
	public FriendData GetFriendData(string friendID)
	{
		foreach(FriendData item in this.FriendInfo.FriendDataList){
			if(string.Compare(item.FriendID, friendID) == 0){
				return item;
			}
		}
		foreach(FriendData item in this.FriendInfo.InviteFriendDataList){
			if(string.Compare(item.FriendID, friendID) == 0){
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// Merges by Id: an existing entry takes the new values through DataCopy, and an unseen Id is
	/// appended. For example, an input of [A, B] against a list holding [A] copies into A and
	/// appends B.
	/// </summary>
	public void UpdateScoreData(List<ScoreData> updateScoreData)
	{
		var found = false;
		foreach (var updateData in updateScoreData) {

			found = false;
			foreach (var item in ScoreDataList) {
				if (item.Id == updateData.Id) {
					found = true;
					item.DataCopy(updateData);
					break;
				}
			}

			if (!found) {
				// The incoming object itself is added, not a copy. A later duplicate Id in the
				// same input is therefore copied into this same object.
				ScoreDataList.Add(updateData);
			}
		}
		// Runs after the merge so friend penalty times and the rank refresh see the updated list.
		UpdateFriendData (updateScoreData);
		//업데이트 되더라도 정렬되지 않기때문에 ui가 갱신되며 정렬되려면 key로 한번은 눌러줘야 한다
		//따라서 즉시 갱신처리 실행
		RankScoreMgr.Get.RefreshData ();
	}

	/// <summary>
	/// Call once after construction with the server's init response. Server fields are applied
	/// first, then each persisted value is loaded from PlayerPrefs with a default seeded when the
	/// key is missing, then ships and tickets are rebuilt, and finally the store item counts are
	/// pushed into Inventory.
	/// </summary>
	public void OnInit(RES_INIT res_init)
	{
        //통계
		Global.ClientInfo.GameOption = res_init.GameOption;
		UserID = res_init.UserID;
		JoinDate = res_init.JoinDate;

		Global.AccountInfo.InitCode = res_init.Code;
		Global.AccountInfo.LastLogin = res_init.LastLogin;

		//게임티켓 수량
		if(string.IsNullOrEmpty(PlayerPrefs.GetString("GameTicket.Quantity")))
		{
			PlayerPrefs.SetString("GameTicket.Quantity","5");
		}
		// Each block from here follows one pattern: write a default string when the key is missing
		// or empty, then parse it. A stored value that does not parse makes Parse throw and stops
		// the rest of OnInit.
		GameTicket.Quantity = int.Parse(PlayerPrefs.GetString("GameTicket.Quantity"));
		
		if(string.IsNullOrEmpty(PlayerPrefs.GetString("Core")))
		{
			PlayerPrefs.SetString("Core","0");
		}
		// Assigning through the property writes the parsed value back under the same key.
		Core = int.Parse(PlayerPrefs.GetString("Core"));
		
		if(string.IsNullOrEmpty(PlayerPrefs.GetString("Crystal")))
		{
			PlayerPrefs.SetString("Crystal","0");
		}
		Crystal = int.Parse(PlayerPrefs.GetString("Crystal"));

        //보유 기체 인덱스
		if(string.IsNullOrEmpty(PlayerPrefs.GetString("mainShipIdx")))
		{
			PlayerPrefs.SetString("mainShipIdx","1");
		}
		// Loaded straight into the field. In this class only this seeding writes the "mainShipIdx"
		// key; CurrentMainShip's setter does not.
		mainShipIdx = int.Parse(PlayerPrefs.GetString("mainShipIdx"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("subShipIdx")))
		{
		    PlayerPrefs.SetString("subShipIdx","1");
		}
		subShipIdx = int.Parse(PlayerPrefs.GetString("subShipIdx"));
		
		if(string.IsNullOrEmpty(PlayerPrefs.GetString("HighScore")))
		{
			PlayerPrefs.SetString("HighScore","0");
		}
		HighScore = long.Parse(PlayerPrefs.GetString("HighScore"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("RecentScore")))
		{
			PlayerPrefs.SetString("RecentScore","0");
		}
		RecentScore = long.Parse(PlayerPrefs.GetString("RecentScore"));

        //----------------------메인 비행기----------------------
        PlayerPrefs.SetString("MainFlightInfoLength", QGameDataMgr.Get.GetPlaneAbilityCount().ToString());
 
		// The main and sub ship loops below add into Inventory, so it is cleared before they
		// start.
		Inventory.Clear();
		// The count is taken from game data and not from a saved value, so a game data update that
		// adds ship types adds new slots on the next init.
		int MainInfoLength = int.Parse (PlayerPrefs.GetString ("MainFlightInfoLength"));
		// Slot i uses the key "MainShipInfo" + i. A slot with no saved entry gets its built-in
		// default, which is saved and added; a slot with an entry is decoded instead.
		for (int i = 0; i < MainInfoLength; ++i) {
			if(string.IsNullOrEmpty(PlayerPrefs.GetString("MainShipInfo" + i)))
			{
				// Slot 0 is the only main ship created unlocked. Slots 1 to 5 follow the same
				// steps with their own Ids and are locked.
				if( i == 0){									// 1  // 기본 제공 1비행기
					var mainShipInfo = new MainShipInfo() {
                        Idx = 1, Id = 1001, IsLocked = false
                        , Weapon = new WeaponInfo() { Id = 100101 }
                        , Ability = new AbilityInfo() { Id = 100101 }
                        , Bomb = new BombInfo() { Id = 100101 }
                    };

					// The inventory object is copied field by field into the serializable
					// proShipInfo, which stores only Ids for the weapon, ability and bomb.
					proShipInfo info = new proShipInfo();
					info.Idx = mainShipInfo.Idx;
					info.Id = mainShipInfo.Id;
					info.IsLocked = mainShipInfo.IsLocked;
					info.WeaponId = mainShipInfo.Weapon.Id;
					info.AbilityId = mainShipInfo.Ability.Id;
					info.BombId = mainShipInfo.Bomb.Id;

					// The object is encoded to bytes and then to a string because PlayerPrefs
					// stores strings; the else branch reverses both steps.
					byte[] bytes = ProtoManager.Instance.ToBytes(info);
					string encoded = ProtoManager.Instance.BytesToString(bytes);

					PlayerPrefs.SetString("MainShipInfo" + i, encoded);
					Inventory.Add(mainShipInfo);
				}else if( i == 1){								// 2
                    var mainShipInfo = new MainShipInfo()
                    {
						Idx = 2, Id = 1002, IsLocked = true
                        ,Weapon = new WeaponInfo() { Id = 100201 }
                        ,Ability = new AbilityInfo() { Id = 100201 }
                        , Bomb = new BombInfo() { Id = 100201 }
                    };
					
					proShipInfo info = new proShipInfo();
					info.Idx = mainShipInfo.Idx;
					info.Id = mainShipInfo.Id;
					info.IsLocked = mainShipInfo.IsLocked;
					info.WeaponId = mainShipInfo.Weapon.Id;
					info.AbilityId = mainShipInfo.Ability.Id;
					info.BombId = mainShipInfo.Bomb.Id;
					
					byte[] bytes = ProtoManager.Instance.ToBytes(info);
					string encoded = ProtoManager.Instance.BytesToString(bytes);

					PlayerPrefs.SetString("MainShipInfo" + i, encoded);
					Inventory.Add(mainShipInfo);
				}else if( i == 2){								// 3
                    var mainShipInfo = new MainShipInfo()
                    {
						Idx = 3, Id = 1011, IsLocked = true
                        , Weapon = new WeaponInfo() { Id = 101101 }
                        , Ability = new AbilityInfo() { Id = 101101 }
                        , Bomb = new BombInfo() { Id = 101101 }
                    };
					
					proShipInfo info = new proShipInfo();
					info.Idx = mainShipInfo.Idx;
					info.Id = mainShipInfo.Id;
					info.IsLocked = mainShipInfo.IsLocked;
					info.WeaponId = mainShipInfo.Weapon.Id;
					info.AbilityId = mainShipInfo.Ability.Id;
					info.BombId = mainShipInfo.Bomb.Id;
					
					byte[] bytes = ProtoManager.Instance.ToBytes(info);
					string encoded = ProtoManager.Instance.BytesToString(bytes);

					PlayerPrefs.SetString("MainShipInfo" + i, encoded);
					Inventory.Add(mainShipInfo);
				}else if( i == 3){								// 4
                    var mainShipInfo = new MainShipInfo()
                    {
						Idx = 4, Id = 1101, IsLocked = true
                        , Weapon = new WeaponInfo() { Id = 110101 }
                        , Ability = new AbilityInfo() { Id = 110101 }
                        , Bomb = new BombInfo() { Id = 110101 }
                    };
					
					proShipInfo info = new proShipInfo();
					info.Idx = mainShipInfo.Idx;
					info.Id = mainShipInfo.Id;
					info.IsLocked = mainShipInfo.IsLocked;
					info.WeaponId = mainShipInfo.Weapon.Id;
					info.AbilityId = mainShipInfo.Ability.Id;
					info.BombId = mainShipInfo.Bomb.Id;
					
					byte[] bytes = ProtoManager.Instance.ToBytes(info);
					string encoded = ProtoManager.Instance.BytesToString(bytes);

					PlayerPrefs.SetString("MainShipInfo" + i, encoded);
					Inventory.Add(mainShipInfo);
				}else if( i == 4){								// 5
                    var mainShipInfo = new MainShipInfo()
                    {
						Idx = 5, Id = 1102, IsLocked = true
                        , Weapon = new WeaponInfo() { Id = 110201 }
                        , Ability = new AbilityInfo() { Id = 110201 }
                        , Bomb = new BombInfo() { Id = 110201 }
                    };
					
					proShipInfo info = new proShipInfo();
					info.Idx = mainShipInfo.Idx;
					info.Id = mainShipInfo.Id;
					info.IsLocked = mainShipInfo.IsLocked;
					info.WeaponId = mainShipInfo.Weapon.Id;
					info.AbilityId = mainShipInfo.Ability.Id;
					info.BombId = mainShipInfo.Bomb.Id;
					
					byte[] bytes = ProtoManager.Instance.ToBytes(info);
					string encoded = ProtoManager.Instance.BytesToString(bytes);

					PlayerPrefs.SetString("MainShipInfo" + i, encoded);
					Inventory.Add(mainShipInfo);
				}else if( i == 5){
                    var mainShipInfo = new MainShipInfo()
                    {
						Idx = 6, Id = 1111, IsLocked = true
                        , Weapon = new WeaponInfo() { Id = 111101 }
                        , Ability = new AbilityInfo() { Id = 111101 }
                        , Bomb = new BombInfo() { Id = 111101 }
                    };
					
					proShipInfo info = new proShipInfo();
					info.Idx = mainShipInfo.Idx;
					info.Id = mainShipInfo.Id;
					info.IsLocked = mainShipInfo.IsLocked;
					info.WeaponId = mainShipInfo.Weapon.Id;
					info.AbilityId = mainShipInfo.Ability.Id;
					info.BombId = mainShipInfo.Bomb.Id;
					
					byte[] bytes = ProtoManager.Instance.ToBytes(info);
					string encoded = ProtoManager.Instance.BytesToString(bytes);

					PlayerPrefs.SetString("MainShipInfo" + i, encoded);
					Inventory.Add(mainShipInfo);
				}
            }
			else
			{
				// Decoding reverses the save path. The weapon, ability and bomb objects are
				// rebuilt from their Ids alone.
				string savedText = PlayerPrefs.GetString("MainShipInfo" + i);
				Byte[] savedBytes = ProtoManager.Instance.StringToBytes(savedText);
				proShipInfo savedShip = ProtoManager.Instance.ToObj<proShipInfo>(savedBytes);

				MainShipInfo mainShipInfo = new MainShipInfo(){
					Idx = savedShip.Idx, Id = savedShip.Id, IsLocked = savedShip.IsLocked
                    ,Weapon = new WeaponInfo() { Id = savedShip.WeaponId }
                    , Ability = new AbilityInfo() { Id = savedShip.AbilityId }
                    , Bomb = new BombInfo() { Id = savedShip.BombId }
                };
				Inventory.Add(mainShipInfo);
			}
		}
        //----------------------메인 비행기----------------------


        //------------------------서브 비행기---------------------
        PlayerPrefs.SetString("SubFlightInfoLength", QGameDataMgr.Get.GetSubAbilityCount().ToString());

        // Sub slots work like the main slots, with keys "SubShipInfo" + i and a count taken from
        // game data.
        int SubInfoLength = int.Parse(PlayerPrefs.GetString("SubFlightInfoLength"));

		for (int i = 0; i < SubInfoLength; ++i) {
			if(string.IsNullOrEmpty(PlayerPrefs.GetString("SubShipInfo" + i)))
			{
				// Every default sub ship starts locked. Only slots 0 to 3 have defaults, so a
				// higher empty slot adds nothing.
				if( i == 0)
				{
					//플라즈마 메이즈
					SubShipInfo Sub = new SubShipInfo(){
						Idx = 1, 
						Id = 101, 
						LevelId = 10101,
						IsLocked = true
					};
					
					proSubShipInfo SubInfo = new proSubShipInfo();
					SubInfo.Idx = Sub.Idx;
					SubInfo.Id = Sub.Id;
					SubInfo.LevelId = Sub.LevelId;
					SubInfo.IsLocked = Sub.IsLocked;
					
					byte[] SubShipbytes = ProtoManager.Instance.ToBytes(SubInfo);
					string SubShipstring = ProtoManager.Instance.BytesToString(SubShipbytes);
					
					PlayerPrefs.SetString("SubShipInfo" + i, SubShipstring);
					Inventory.Add(Sub);
				}
				// These are separate ifs rather than else-if, but since i has a single value, at
				// most one of them runs.
				if( i == 1)
				{
					//양자 분열기
					SubShipInfo Sub = new SubShipInfo(){
						Idx = 2, Id = 102, LevelId = 10201,
						IsLocked = true
					};
					
					proSubShipInfo SubInfo = new proSubShipInfo();
					SubInfo.Idx = Sub.Idx;
					SubInfo.Id = Sub.Id;
					SubInfo.LevelId = Sub.LevelId;
					SubInfo.IsLocked = Sub.IsLocked;
					
					byte[] SubShipbytes = ProtoManager.Instance.ToBytes(SubInfo);
					string SubShipstring = ProtoManager.Instance.BytesToString(SubShipbytes);
					
					PlayerPrefs.SetString("SubShipInfo" + i, SubShipstring);
					Inventory.Add(Sub);
				}
				if( i == 2)
				{
					//네잎클로버 6666
					SubShipInfo Sub = new SubShipInfo(){
						Idx = 3, Id = 121, LevelId = 12101,
						IsLocked = true
					};
					
					proSubShipInfo SubInfo = new proSubShipInfo();
					SubInfo.Idx = Sub.Idx;
					SubInfo.Id = Sub.Id;
					SubInfo.LevelId = Sub.LevelId;
					SubInfo.IsLocked = Sub.IsLocked;
					
					byte[] SubShipbytes = ProtoManager.Instance.ToBytes(SubInfo);
					string SubShipstring = ProtoManager.Instance.BytesToString(SubShipbytes);
					
					PlayerPrefs.SetString("SubShipInfo" + i, SubShipstring);
					Inventory.Add(Sub);
				}
				if( i == 3)
				{
					//만능 이동체
					SubShipInfo Sub = new SubShipInfo(){
						Idx = 4, Id = 122, LevelId = 12201,
						IsLocked = true
					};
					
					proSubShipInfo SubInfo = new proSubShipInfo();
					SubInfo.Idx = Sub.Idx;
					SubInfo.Id = Sub.Id;
					SubInfo.LevelId = Sub.LevelId;
					SubInfo.IsLocked = Sub.IsLocked;
					
					byte[] SubShipbytes = ProtoManager.Instance.ToBytes(SubInfo);
					string SubShipstring = ProtoManager.Instance.BytesToString(SubShipbytes);
					
					PlayerPrefs.SetString("SubShipInfo" + i, SubShipstring);
					Inventory.Add(Sub);
				}
			}
			else
			{
				// The saved Idx, Id, LevelId and lock state are decoded and added to Inventory.
				string savedText = PlayerPrefs.GetString("SubShipInfo" + i);
				Byte[] savedBytes = ProtoManager.Instance.StringToBytes(savedText);
				proSubShipInfo savedSub = ProtoManager.Instance.ToObj<proSubShipInfo>(savedBytes);
				
				SubShipInfo SubshipInfo = new SubShipInfo(){
					Idx = savedSub.Idx, Id = savedSub.Id, LevelId = savedSub.LevelId, IsLocked = savedSub.IsLocked
				};
				Inventory.Add(SubshipInfo);
			}
		}
        //------------------------서브 비행기---------------------

        
		//각종 기록에 관여하는 기능. 접속 후 서버에서 받는다---------------------------------------
		MsgCount = 0;
		// Messages, scores, check-in state and permissions are not loaded from PlayerPrefs. They
		// are reset to these defaults on every init and later filled from the server.
		MsgList = new List<MsgData>();
		ScoreDataList = new List<ScoreData>();
		CheckInCount = 3;
		CheckInReward = false;
		AcceptableMsg = false;
		AcceptableGroup = false;
		// FriendInfo was created by Reset, so this assignment relies on the constructor having
		// run.
		FriendInfo.FriendlyPoint = 7;
		GroupID = res_init.GroupID;

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("TotalPlaytime")))
		{
			PlayerPrefs.SetString("TotalPlaytime","0");
		}
		// TotalPlaytime is an auto-property, so setting it does not write the key back; only the
		// seeding above writes it.
		TotalPlaytime = int.Parse(PlayerPrefs.GetString("TotalPlaytime"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("TotalPlayCount")))
		{
			PlayerPrefs.SetString("TotalPlayCount","0");
		}
		TotalPlayCount = int.Parse(PlayerPrefs.GetString("TotalPlayCount"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("TotalCore")))
		{
			PlayerPrefs.SetString("TotalCore","0");
		}
		TotalCore = int.Parse(PlayerPrefs.GetString("TotalCore"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("TotalBossKill")))
		{
			PlayerPrefs.SetString("TotalBossKill","0");
		}
		TotalBossKill = int.Parse(PlayerPrefs.GetString("TotalBossKill"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("TotalKill")))
		{
			PlayerPrefs.SetString("TotalKill","0");
		}
		TotalKill = int.Parse(PlayerPrefs.GetString("TotalKill"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("HighScoreFlight")))
		{
			PlayerPrefs.SetString("HighScoreFlight","0");
		}
		HighScoreFlight = int.Parse(PlayerPrefs.GetString("HighScoreFlight"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("HighBossKill")))
		{
			PlayerPrefs.SetString("HighBossKill","0");
		}
		HighBossKill = int.Parse(PlayerPrefs.GetString("HighBossKill"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("HighKill")))
		{
			PlayerPrefs.SetString("HighKill","0");
		}
		HighKill = int.Parse(PlayerPrefs.GetString("HighKill"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("CoreKing")))
		{
			PlayerPrefs.SetString("CoreKing","0");
		}
		// The crown values are auto-properties too. They are loaded from PlayerPrefs, but changing
		// them later does not persist them.
		CoreKing = int.Parse(PlayerPrefs.GetString("CoreKing"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("InviteKing")))
		{
			PlayerPrefs.SetString("InviteKing","0");
		}
		InviteKing = int.Parse(PlayerPrefs.GetString("InviteKing"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("ProudKing")))
		{
			PlayerPrefs.SetString("ProudKing","0");
		}
		ProudKing = int.Parse(PlayerPrefs.GetString("ProudKing"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("GoldCardKing")))
		{
			PlayerPrefs.SetString("GoldCardKing","0");
		}
		GoldCardKing = int.Parse(PlayerPrefs.GetString("GoldCardKing"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("GroupKing")))
		{
			PlayerPrefs.SetString("GroupKing","0");
		}
		GroupKing = int.Parse(PlayerPrefs.GetString("GroupKing"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("FirstLoginInWeek")))
		{
			PlayerPrefs.SetString("FirstLoginInWeek","false");
		}
		// bool.Parse accepts "true" or "false" in any letter case, which is why the seed is the
		// word "false".
		FirstLoginInWeek = bool.Parse(PlayerPrefs.GetString("FirstLoginInWeek"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("LastRecentScore")))
		{
			PlayerPrefs.SetString("LastRecentScore","0");
		}
		LastRecentScore = int.Parse(PlayerPrefs.GetString("LastRecentScore"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("m_LastLoginDataForLong")))
		{
			PlayerPrefs.SetString("m_LastLoginDataForLong","0");
		}
		// Goes through the persisting setter. The value read here is the previous login's tick
		// count and is used for the elapsed-time calculation below.
		LastLoginDataForLong = long.Parse(PlayerPrefs.GetString("m_LastLoginDataForLong"));

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("TimeToUpdateGameTicket")))
		{
			PlayerPrefs.SetString("TimeToUpdateGameTicket","3600"); //(단위:초) 기본값 1시간
		}
		TimeToUpdateGameTicket = int.Parse(PlayerPrefs.GetString("TimeToUpdateGameTicket"));
		// Set to the current local time on every init and not read from PlayerPrefs.
		ResetDate = System.DateTime.Now; //(일주일리셋) 초기화 및 TimeUpdate를 실행
	
		//다음 게임티켓이 들어오는 시간을 알려준다(초기화) 결과적으로 60초마다 업데이트하는 timelimit object가 한개가 있다(window status에 출력)
		if(LastLoginDataForLong == 0){ //처음 접속일 경우만 해당
			// On a first login no tickets are added, and the next ticket is due one full interval
			// from now.
			GameTicket.NextUpdate = System.DateTime.Now.AddSeconds(TimeToUpdateGameTicket);
		}
		else{
			// Both values are tick counts, so wrapping each in a TimeSpan gives comparable
			// TotalSeconds. For example, 2.5 hours since the last login gives TimeDiff 9000.
			System.TimeSpan TimeNow = new System.TimeSpan(System.DateTime.Now.Ticks);
			System.TimeSpan LastLoginTime = new System.TimeSpan(LastLoginDataForLong);
			int TimeDiff = (int)(TimeNow.TotalSeconds - LastLoginTime.TotalSeconds); //지나간 시간
			int UpRate = 0; //(일주일리셋)5개 충전되었을 때(최대값)
			// Under an hour, at most one ticket is granted. With the default interval of 3600 the
			// else branch cannot run here; it can only run when TimeToUpdateGameTicket is stored
			// below 3600.
			if(TimeDiff < 3600) //접속시간이 한 시간 이내일 때
			{
				if(TimeDiff < TimeToUpdateGameTicket)
				{
					GameTicket.NextUpdate = System.DateTime.Now.AddSeconds(TimeToUpdateGameTicket - TimeDiff);
				}
				else
				{
					UpRate += 1;
					TimeDiff -= TimeToUpdateGameTicket;
					GameTicket.NextUpdate = System.DateTime.Now.AddSeconds(TimeToUpdateGameTicket - TimeDiff);
				}
			}
			else
			{
				// Each full 3600 seconds grants one ticket. With TimeDiff 9000: 5400 gives 1, 1800
				// gives 2, so UpRate is 2 and the next ticket is due in 3600 - 1800 = 1800
				// seconds.
				while(TimeDiff >= 3600)
				{
					TimeDiff -= 3600;
					UpRate += 1;
				}
				GameTicket.NextUpdate = System.DateTime.Now.AddSeconds(TimeToUpdateGameTicket - TimeDiff);
			}
			// A long absence still gives at most 5 tickets.
			if(UpRate > 5)
			{
				UpRate = 5;
			}
			// Tickets are added only up to a total of 5; for example, 4 plus 2 becomes 5. A
			// quantity already above 5 matches neither branch and is left as it is.
			if(GameTicket.Quantity <= 5 && (GameTicket.Quantity + UpRate) <= 5)
			{
				GameTicket.Quantity += UpRate;
			}
			else if(GameTicket.Quantity <= 5)
			{
				GameTicket.Quantity = 5;
			}
		}
		//다음 게임 티켓 충전시간을 알려준다 끝
		//현재 시간 저장 
		LastLoginDataForLong = System.DateTime.Now.Ticks;

        // Store item counts use their own key names, which differ from the enum values:
        // ItemMagneticShield maps to MagneticRange, ItemRiskControl to SaveShield, ItemBossBomb to
        // BossStunner, and ItemBomb to BombOn.
        if (string.IsNullOrEmpty(PlayerPrefs.GetString("ItemScoreBonus")))
        {
            PlayerPrefs.SetString("ItemScoreBonus", "0");
        }
        int ItemScoreBonus = int.Parse(PlayerPrefs.GetString("ItemScoreBonus"));
        Inventory.SetStoreItem(STOREITEM_VALUETYPE.ScoreBonus, ItemScoreBonus);
		
		if(string.IsNullOrEmpty(PlayerPrefs.GetString("ItemMagneticShield")))
		{
			PlayerPrefs.SetString("ItemMagneticShield","0");
		}
		int ItemMagneticShield = int.Parse(PlayerPrefs.GetString("ItemMagneticShield"));
		Inventory.SetStoreItem(STOREITEM_VALUETYPE.MagneticRange, ItemMagneticShield);

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("ItemRiskControl")))
		{
			PlayerPrefs.SetString("ItemRiskControl","0");
		}
		int ItemRiskControl = int.Parse(PlayerPrefs.GetString("ItemRiskControl"));
		Inventory.SetStoreItem(STOREITEM_VALUETYPE.SaveShield, ItemRiskControl);

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("ItemBossBomb")))
		{
			PlayerPrefs.SetString("ItemBossBomb","0");
		}
		int ItemBossBomb = int.Parse(PlayerPrefs.GetString("ItemBossBomb"));
		Inventory.SetStoreItem(STOREITEM_VALUETYPE.BossStunner, ItemBossBomb);

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("ItemHyperBooster")))
		{
			PlayerPrefs.SetString("ItemHyperBooster","0");
		}
		int ItemHyperBooster = int.Parse(PlayerPrefs.GetString("ItemHyperBooster"));
		Inventory.SetStoreItem(STOREITEM_VALUETYPE.HyperBooster, ItemHyperBooster);

		if(string.IsNullOrEmpty(PlayerPrefs.GetString("ItemBomb")))
		{
			PlayerPrefs.SetString("ItemBomb","0");
		}
		int ItemBomb = int.Parse(PlayerPrefs.GetString("ItemBomb"));
		Inventory.SetStoreItem(STOREITEM_VALUETYPE.BombOn, ItemBomb);

		// Runs last and only seeds its key; nothing from it is loaded into this object.
		InitChengJiuInfo();
	}

	/// <summary>
	/// Writes an encoded, newly constructed proChengJiuInfo under "ChengJiuInfo" only when the key
	/// is missing or empty, so existing saved data is never overwritten here.
	/// </summary>
	void InitChengJiuInfo()
	{//업적에 관한 데이터를 저장한다
		if(string.IsNullOrEmpty(PlayerPrefs.GetString("ChengJiuInfo")))
		{
			proChengJiuInfo data = new proChengJiuInfo();
			
			byte[] bytes = ProtoManager.Instance.ToBytes(data);
			string encoded = ProtoManager.Instance.BytesToString(bytes);
			
			PlayerPrefs.SetString("ChengJiuInfo", encoded);
		}
	}
}
