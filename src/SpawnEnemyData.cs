/// <summary>
/// Five spawn and five despawn stream positions, so STREAM_POSITION_MAX is 10 and equals their
/// count.
/// </summary>
public enum STREAM_POSITION_TYPE
{
	STREAM_POSITION_SPAWN01,
	STREAM_POSITION_SPAWN02,
	STREAM_POSITION_SPAWN03,
	STREAM_POSITION_SPAWN04,
	STREAM_POSITION_SPAWN05,
	STREAM_POSITION_DESPAWN01,
	STREAM_POSITION_DESPAWN02,
	STREAM_POSITION_DESPAWN03,
	STREAM_POSITION_DESPAWN04,
	STREAM_POSITION_DESPAWN05,
	STREAM_POSITION_MAX
}

/// <summary>
/// Describes one enemy spawn. Its EnemyType and MoveType arrays are references, so copies of the
/// struct share the same arrays.
/// </summary>
public struct SpawnEnemyData
{
	public int SpawnPattern;
	public int SquadronType;
	public int DisappearType;
	public int[] EnemyType;
	public int[] MoveType;
	public int EnemyNumber;
	public int SummonLevel;
	public int Index;
}
