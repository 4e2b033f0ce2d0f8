/// <summary>
/// Kinds of boss attack; Shot is the only kind declared here.
/// </summary>
public enum BOSS_ATTACK_TYPE
{
	Shot
}
