/*
 * A plain data holder for one listed user: name, ID, rank, score, star flag, gift type, message ID
 * and time.
 */
using UnityEngine;
using System;

public class UserInfo
{		
	public string szName;
	public string szUserID;
	public int nRanking;
	public long nScore;
	public bool bSendStar;
	public int nGiftType;
	public string MsgID;
	public DateTime time;
}
