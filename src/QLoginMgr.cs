using System;
using UnityEngine;

// LoginScene's start: once the dummy Kakao login is done, this offline port answers the login itself
// (RES_INIT from the Kakao token and PlayerPrefs), fills the profile, fetches the friends and goes to the lobby
// (a new player to the tutorial first).
public class QLoginMgr : MonoBehaviour
{
	void Awake()
	{
		QKakaoDummyMgr.Get.LocalUserEvent += eventLocalUser;
	}

	void eventLocalUser()
	{
		if (string.IsNullOrEmpty(PlayerPrefs.GetString("JoinDate")))
			PlayerPrefs.SetString("JoinDate", DateTime.Now.Ticks.ToString());

		RES_INIT res_init = new RES_INIT();
		res_init.UserID = Global.PlayerInfo.KakaoToken;
		res_init.Code = Global.PlayerInfo.KakaoToken;
		res_init.JoinDate = new DateTime(long.Parse(PlayerPrefs.GetString("JoinDate")));
		res_init.LastLogin = new DateTime(long.Parse(PlayerPrefs.GetString("m_LastLoginDataForLong", "0")));
		res_init.GroupID = PlayerPrefs.GetString("GroupID");
		// the first login of a week (weeks start on Monday): the last one was in an earlier week (none yet: not)
		bool firstInWeek = res_init.LastLogin.Ticks != 0 && WeekStart(res_init.LastLogin) < WeekStart(DateTime.Now);
		PlayerPrefs.SetString("FirstLoginInWeek", firstInWeek ? "true" : "false");

		Global.AccountInfo.AccessToken = Global.PlayerInfo.KakaoToken;
		Global.PlayerInfo.OnInit(res_init);
		if (!string.IsNullOrEmpty(res_init.GroupID))
			Global.GroupInfo.groupData = ProtoManager.Instance.ToObj<GroupData>(ProtoManager.Instance.StringToBytes(PlayerPrefs.GetString("GroupData")));
		QKakaoDummyMgr.Get.SendFriendInfo();

		// a new player flies the tutorial first (until it is done), then the lobby
		if (PlayerPrefs.GetString("TutorialDone") != "true")
		{
			Global.PlayerInfo.GameInfo = new GameInfo(Global.PlayerInfo.CurrentMainShip);
			Application.LoadLevel("TutorialGameScene");
			return;
		}
		Application.LoadLevel("RenewalLobbyScene");
	}

	static DateTime WeekStart(DateTime time)
	{
		return time.Date.AddDays(-(((int)time.DayOfWeek + 6) % 7));
	}
}
