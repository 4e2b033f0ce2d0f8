/// <summary>
/// Request with the user id and access token plus a group name and a comment.
/// </summary>
public class REQ_GROUP_CREATE
{
	public string userid;
	public string accesstoken;
	public string groupname;
	public string comment;
}
