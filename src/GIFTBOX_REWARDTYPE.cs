/// <summary>
/// Gift box reward kinds; Core is the only one defined.
/// </summary>
public enum GIFTBOX_REWARDTYPE
{
	Core
}
