
// The ranking screen isn't in this tree: the manager keeps PlayerInfo's rank list and the player's rank up to date.
public class RankScoreMgr
{
	static RankScoreMgr m_instance = null;
	public static RankScoreMgr Get
	{
		get
		{
			if (null == m_instance)
				m_instance = new RankScoreMgr();
			return m_instance;
		}
	}

	public void RefreshData()
	{
		PlayerInfo info = Global.PlayerInfo;
		info.RankDataList.Sort((a, b) => b.Score.CompareTo(a.Score));
		info.Rank = info.RankDataList.FindIndex(data => data.Id == info.UserID) + 1;
	}

	public void UpdatePlayerInfo()
	{
		PlayerInfo info = Global.PlayerInfo;
		RankData mine = info.RankDataList.Find(data => data.Id == info.UserID);
		if (mine == null)
		{
			mine = new RankData();
			mine.Id = info.UserID;
			info.RankDataList.Add(mine);
		}
		mine.Score = info.HighScore;
		RefreshData();
	}
}
