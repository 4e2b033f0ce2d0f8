/*
 * A player's friend list, pending invites and friendly points; both lists start empty.
 */
using System.Collections.Generic;

public class FriendInfo
{
	public List<FriendData> FriendDataList;
	public List<FriendData> InviteFriendDataList;
	public int FriendlyPoint;

	public FriendInfo()
	{
		FriendDataList = new List<FriendData>();
		InviteFriendDataList = new List<FriendData>();
	}
}
