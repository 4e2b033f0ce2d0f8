/// <summary>
/// Purchase kind, from None (0) through Core, Crystal, Invite to InLegion (4).
/// </summary>
public enum BUY_TYPE
{
	None,
	Core,
	Crystal,
	Invite,
	InLegion
}
