/// <summary>
/// Two shop kinds, Core and Crystal, with values 0 and 1.
/// </summary>
public enum SHOP_KIND
{
	Core,
	Crystal,
}
