// Stand-in for PoolManager's PoolManager: the spawn pools of the scenes by name (each SpawnPool enters itself on Awake).
using System.Collections.Generic;

public static class PoolManager
{
	public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
}
