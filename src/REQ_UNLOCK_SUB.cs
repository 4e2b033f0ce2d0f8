/// <summary>
/// Request with the user id, the access token and a flight index.
/// </summary>
public class REQ_UNLOCK_SUB
{
	public string userid;
	public string accesstoken;
	public int flight_idx;
}
