/// <summary>
/// An id with its long score; RankScoreMgr sorts lists of these by Score, highest first, to work
/// out ranks.
/// </summary>
public class RankData
{
	public string Id;
	public long Score;
}
