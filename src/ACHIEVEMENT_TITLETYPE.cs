/// <summary>
/// Achievement title kind; Score is its only member, value zero.
/// </summary>
public enum ACHIEVEMENT_TITLETYPE
{
	Score
}
