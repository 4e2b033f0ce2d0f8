/// <summary>
/// Request with the user id, the access token and a friend id.
/// </summary>
public class REQ_GROUP_INVITE
{
	public string userid;
	public string accesstoken;
	public string friendid;
}
