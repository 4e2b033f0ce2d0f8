/// <summary>
/// Request with the user id, access token, flight index, an upgrade type and an upgrade id.
/// </summary>
public class REQ_UPGRADE_MAIN
{
	public string userid;
	public string accesstoken;
	public int flight_idx;
	public int upgrade_type;
	public int upgrade_id;
}
