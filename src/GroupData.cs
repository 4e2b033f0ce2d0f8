using System;
using System.Collections.Generic;

// A party: up to five members (user ids, the captain first), its battle against a rival party.
public class GroupData
{
	public List<string> Members = new List<string>();
	public string EnemyName;
	public long Score;
	public long EnemyScore;
	public int MemberPlayCount;
	public DateTime myEndTime;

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
}
