/// <summary>
/// Request fields: the user id and access token, plus a flight index and a change id.
/// </summary>
public class REQ_CHANGE_MAIN
{
	public string userid;
	public string accesstoken;
	public int flight_idx;
	public int change_id;
}
