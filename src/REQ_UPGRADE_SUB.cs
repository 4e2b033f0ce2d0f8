/// <summary>
/// Request with the user id, access token, flight index and upgrade id; unlike REQ_UPGRADE_MAIN it
/// carries no upgrade type.
/// </summary>
public class REQ_UPGRADE_SUB
{
	public string userid;
	public string accesstoken;
	public int flight_idx;
	public int upgrade_id;
}
