// The player's party: null without one.
public class GroupInfo
{
	/// <summary>
	/// This is a field only; nothing here fills or checks groupData.
	/// </summary>
	public GroupData groupData;
}
