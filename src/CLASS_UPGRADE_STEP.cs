/// <summary>
/// Class upgrade step: eFirst 0, eSecond 1, eThird 2.
/// </summary>
public enum CLASS_UPGRADE_STEP
{
	eFirst,
	eSecond,
	eThird
}
