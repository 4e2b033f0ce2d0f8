/// <summary>
/// Three kinds of step-up; None is zero, so it is every field's default.
/// </summary>
public enum STEPUP_TYPE
{
	None,
	PowerUp,
	Transform
}
