/*
 * Plain holder for an account's access token, init code and last login.
 */
using System;

public class AccountInfo
{
	public string AccessToken;
	public string InitCode;
	public DateTime LastLogin;
}
