/*
 * Bézier mover that also applies the spawn-index delay whenever a move pattern is set.
 */
using System;
using Random = UnityEngine.Random;
using Quaternion = UnityEngine.Quaternion;
using Vector3 = UnityEngine.Vector3;

public class MoveSideBezier : MoveBezier{
public MoveSideBezier(EnemyBaseBehavior Behavior)
    :base(Behavior)
{
}
public override void SetMovePattern(SPAWNPOSITION_PATTERN Pattern, int SpawnIndex)
{
    base.SetMovePattern(Pattern, SpawnIndex);
	SetDelayTime(SpawnIndex);
}
	
public override void SetDelayTime(int SpawnIndex)
{
	base.SetDelayTime(SpawnIndex);
}	
}
