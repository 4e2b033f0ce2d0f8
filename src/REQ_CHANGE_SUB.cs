/// <summary>
/// Carries the same four fields as REQ_CHANGE_MAIN: user id, access token, flight index and change
/// id.
/// </summary>
public class REQ_CHANGE_SUB
{
	public string userid;
	public string accesstoken;
	public int flight_idx;
	public int change_id;
}
