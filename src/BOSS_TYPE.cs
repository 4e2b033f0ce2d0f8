/// <summary>
/// Boss kind; its single member Boss has value zero.
/// </summary>
public enum BOSS_TYPE
{
	Boss
}
