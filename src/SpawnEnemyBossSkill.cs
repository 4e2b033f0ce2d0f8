/*
 * Each public spawn method fixes an enemy id, squadron type, spawn pattern and disappear type and
 * hands them to Summon. Summon reads the SpawnEnemyMgr singleton and works through slot indexes.
 * For each slot it takes a spawn position from the manager's spawn table and derives a disappear
 * position from that spot. It then spawns the enemy with a beeline move type. However high the
 * level, one call brings at most five enemies.
 */
using UnityEngine;

// 보스 스킬의 소환: 스킬 레벨 만큼의 에너미를 SpawnEnemyMgr의 자리에서 불러낸다.
public class SpawnEnemyBossSkill
{
	/// <summary>
	/// Enemy ids passed to SpawnEnemyMgr.Spawn; each of the four spawn methods uses exactly one of
	/// them.
	/// </summary>
	public const int GuardMachineID = 401;
	public const int RiderID = 201;
	public const int ShieldRiderID = 801;
	public const int ShorkMissileID = 601;

	/// <summary>
	/// The same two-element array is passed as the bezier argument to every Spawn call from this
	/// instance.
	/// </summary>
	private Vector2[] m_bezier = new Vector2[2];

	public void SpawnGuardMachine(int SummonLevel, bool isBoss)
	{
		Summon(GuardMachineID, SummonLevel, SQUADRON_TYPE.SQUADRON_TYPE_GUARDMACHINE, SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_GUARDMACHINE, DISAPPEAR_TYPE.DISAPPEAR_TYPE_ATTACK);
	}

	public void SpawnRider(int SummonLevel, bool isBoss)
	{
		Summon(RiderID, SummonLevel, SQUADRON_TYPE.SQUADRON_TYPE_HORIZONTAL, SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP, DISAPPEAR_TYPE.DISAPPEAR_TYPE_ATTACK);
	}

	public void SpawnShieldRider(int SummonLevel, bool isBoss)
	{
		Summon(ShieldRiderID, SummonLevel, SQUADRON_TYPE.SQUADRON_TYPE_HORIZONTAL, SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP, DISAPPEAR_TYPE.DISAPPEAR_TYPE_ATTACK);
	}

	public void SpawnShorkMissile(int SummonLevel, bool isBoss)
	{
		Summon(ShorkMissileID, SummonLevel, SQUADRON_TYPE.SQUADRON_TYPE_MISSILE, SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP, DISAPPEAR_TYPE.DISAPPEAR_TYPE_EXIT);
	}

	void Summon(int EnemyID, int Count, SQUADRON_TYPE Squadron, SPAWNPOSITION_PATTERN Pattern, DISAPPEAR_TYPE Disappear)
	{
		SpawnEnemyMgr mgr = SpawnEnemyMgr.Get;
		// Mathf.Min caps the count at five: a level of 7 spawns slots 0 to 4, and a level of 0 or
		// below spawns none.
		for(int i = 0; i < Mathf.Min(Count, 5); i++)
		{
			// i is passed as the slot index to the spawn-location lookup, the disappear-position
			// lookup and Spawn, so each enemy in the group gets its own slot.
			Vector3 spawnPos = mgr.SpawnTable.GetSpawnLocation(Pattern, Squadron, i);
			Vector3 disappearPos = mgr.SetDisAppearPosition(Pattern, Disappear, Squadron, spawnPos, i, spawnPos);
			mgr.Spawn(EnemyID, spawnPos, i, Squadron, Pattern, MOVE_TYPE.MOVE_TYPE_BEELINE, Disappear, disappearPos, m_bezier);
		}
	}
}
