/*
 * Holds one friend's profile, ranking and invite flags. Score data is not stored here but fetched
 * from Global.PlayerInfo by FriendID on every read.
 */
using UnityEngine;
using System;

public class FriendData
{
	public string FriendID;
	
	public string szName;
	public int nRanking;
	
	public bool bSendInvite = false;
	
	public bool bDownloadImage = false;
	public Texture2D KakaoImage;
	
	public string ProfileImageUrl;
	
	public bool bSendGroupInvite = false;
	
	private int _groupInvitePaneltyTime_Second = 0;
	public int groupInvitePaneltyTime
	{
		get{return _groupInvitePaneltyTime_Second;}
		// Stamping the time of the set is what lets GroupInvitePaneltyEndTime compute an end; for
		// example, setting 30 ends the penalty 30 seconds after the set.
		set{ _groupInvitePaneltyTime_Second = value; resGroupInviteTime = DateTime.Now; }
	}
	public DateTime resGroupInviteTime;
	
	public DateTime GroupInvitePaneltyEndTime
	{
		get 
		{
			return resGroupInviteTime.AddSeconds(_groupInvitePaneltyTime_Second);
		}
	}
	
	public ScoreData scoreData
	{
		get { return Global.PlayerInfo.GetScoreData(this.FriendID); }
	}
}
