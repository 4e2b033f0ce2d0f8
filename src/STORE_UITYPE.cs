/// <summary>
/// A single store UI type, Item, with value 0.
/// </summary>
public enum STORE_UITYPE
{
	Item
}
