/*
 * Response fields for a user: game option, user id, join and last-login dates, a code and a group
 * id.
 */
using System;

public class RES_INIT
{
	public int GameOption;
	public string UserID;
	public DateTime JoinDate;
	public string Code;
	public DateTime LastLogin;
	public string GroupID;
}
