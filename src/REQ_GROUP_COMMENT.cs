/// <summary>
/// Request with the user id, access token and a comment string.
/// </summary>
public class REQ_GROUP_COMMENT
{
	public string userid;
	public string accesstoken;
	public string comment;
}
