using UnityEngine;

// 부서진 비행기: 제자리에서 아래로 흘러 내려간다
public class MoveTopBeeLineBrokenPlan : MoveBeeLine
{
	public MoveTopBeeLineBrokenPlan(EnemyBaseBehavior Behavior)
		: base(Behavior)
	{
	}

	public override void MoveToAppear()
	{
		base.MoveToAppear();
		MoveToDisAppear();
	}
}
