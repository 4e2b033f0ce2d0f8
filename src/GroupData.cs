using System;
using System.Collections.Generic;
using ProtoBuf;

// A party: up to five members (user ids, the captain first), its battle against a rival party.
// Kept in PlayerPrefs as the profile keeps its ships (ProtoManager).
[ProtoContract]
public class GroupData
{
	[ProtoMember(1)] public string Name;
	[ProtoMember(2)] public string Comment;
	[ProtoMember(3)] public List<string> Members = new List<string>();
	// each member's score in the battle, in Members' order
	[ProtoMember(4)] public List<long> MemberScores = new List<long>();
	[ProtoMember(5)] public bool Applied;
	// the rival party's name: empty while not in battle
	[ProtoMember(6)] public string EnemyName = "";
	[ProtoMember(7)] public long EnemyScore;
	[ProtoMember(8)] public long WeekHighScore;
	[ProtoMember(9)] public int WinScore;
	[ProtoMember(10)] public int KeepWin;
	[ProtoMember(11)] public int MemberPlayCount;
	[ProtoMember(12)] public DateTime myEndTime;

	// the party's points: its members' scores
	public long Score
	{
		get
		{
			long sum = 0;
			foreach (long score in MemberScores)
				sum += score;
			return sum;
		}
	}

	// the player's own score
	public long MemberScore
	{
		get
		{
			int index = GetMyIndex();
			return index < 0 ? 0 : MemberScores[index];
		}
	}

	public bool IsMax()
	{
		return Members.Count >= 5;
	}

	public bool IsBattle()
	{
		return !string.IsNullOrEmpty(EnemyName);
	}

	public bool IsWin()
	{
		return Score > EnemyScore;
	}

	// the player leads the party
	public bool IsCaptain()
	{
		return GetMyIndex() == 0;
	}

	public bool IsCaptain(int index)
	{
		return index == 0;
	}

	public int GetMyIndex()
	{
		return Members.IndexOf(Global.PlayerInfo.UserID);
	}

	// null where the slot is empty
	public string GetMemberID(int index)
	{
		return index < Members.Count ? Members[index] : null;
	}

	// the plane the member flies: the player's current one; a friend's isn't known here (0)
	public int GetFlightID(int index)
	{
		if (index == GetMyIndex() && null != Global.PlayerInfo.CurrentMainShip)
			return Global.PlayerInfo.CurrentMainShip.Id;
		return 0;
	}

	public bool IsPartyMember(string userID)
	{
		return Members.Contains(userID);
	}

	// the ace is the member with the top score, once someone has scored
	public bool IsHaveAce()
	{
		return Score > 0;
	}

	public bool IsAce(int index)
	{
		if (index >= MemberScores.Count || MemberScores[index] <= 0)
			return false;
		foreach (long score in MemberScores)
		{
			if (score > MemberScores[index])
				return false;
		}
		return true;
	}
}
