/// <summary>
/// A main plane's IDs plus its weapon, ability and bomb levels.
/// </summary>
public class MainFlightInfo
{
	public int FlightID;
	public int IDX;
	public int WeaponLevelID;
	public int AbilityLevelID;
	public int BombLevelID;
}
