/// <summary>
/// In-game item categories; PowerUp is the only one defined.
/// </summary>
public enum INGAME_ITEM_CATEGORY
{
	PowerUp
}
