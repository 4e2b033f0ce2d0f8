/// <summary>
/// A single store item group, Item, with value 0.
/// </summary>
public enum STOREITEM_ITEMGROUP
{
	Item
}
