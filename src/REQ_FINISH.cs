/// <summary>
/// Request with the user id, access token and a start hash, plus the run's core, score, boss, play
/// time, bomb, player bomb and booster counts and a flight string.
/// </summary>
public class REQ_FINISH
{
	public string userid;
	public string accesstoken;
	public string starthash;
	public int core;
	public long score;
	public int boss;
	public int playtime;
	public int bomb;
	public int playerbomb;
	public int booster;
	public string flight;
}
