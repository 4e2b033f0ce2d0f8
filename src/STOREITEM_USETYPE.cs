/// <summary>
/// A store item's use type: Passive (0) or Active (1).
/// </summary>
public enum STOREITEM_USETYPE
{
	Passive,
	Active
}
