/// <summary>
/// Response fields: core, core king, crystal and star counts, a hash code, high and recent scores
/// with the high score's flight id, three item counts, a message count, the next star's seconds and
/// two flags.
/// </summary>
public class RES_FINISH
{
	public int Core;
	public int CoreKing;
	public int Crystal;
	public string HashCode;
	public long HighScore;
	public int HighScoreFlightID;
	public int ItemBomb;
	public int ItemBossBomb;
	public int ItemHyperBooster;
	public int MessageCount;
	public int NextStarSecond;
	public long RecentScore;
	public bool RefreshWeekRecord;
	public bool RewardGift;
	public int Star;
}
