/// <summary>
/// Player direction states, from None through Damaged, WaitTag and Out to GameOver.
/// </summary>
public enum PlayerDirectionState
{
	None,
	Damaged,
	WaitTag,
	Out,
	Destroy,
	GameOver,
	AnimationTest
}
