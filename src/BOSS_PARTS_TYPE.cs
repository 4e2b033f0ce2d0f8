/// <summary>
/// Boss part kind: None has value 0, Body has 1.
/// </summary>
public enum BOSS_PARTS_TYPE
{
	None,
	Body
}
