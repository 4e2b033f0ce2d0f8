/// <summary>
/// Request holding only the user id and the access token.
/// </summary>
public class REQ_GROUP_INFO
{
	public string userid;
	public string accesstoken;
}
