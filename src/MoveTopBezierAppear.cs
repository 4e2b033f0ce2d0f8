using UnityEngine;

// 드론: 같은 자리에서 순서대로 곡선을 그리며 나온다
public class MoveTopBezierAppear : MoveBezier
{
	public MoveTopBezierAppear(EnemyBaseBehavior Behavior)
		: base(Behavior)
	{
	}

	public override void SetMovePattern(SPAWNPOSITION_PATTERN Pattern, int SpawnIndex)
	{
		base.SetMovePattern(Pattern, SpawnIndex);
		SetDelayTime(SpawnIndex);
	}
}
