/// <summary>
/// Loot item kinds: a power-up or a bomb.
/// </summary>
public enum LootItemType
{
	PowerUp,
	Bomb
}
