using UnityEngine;

// 위에서 등장 위치까지 내려온 뒤 곡선을 그리며 퇴장 위치로
public class MoveTopBezier : MoveBezier
{
	public MoveTopBezier(EnemyBaseBehavior Behavior)
		: base(Behavior)
	{
	}

	public override void MoveToAppear()
	{
		base.MoveToAppear();
		DelayBezierMoveToAppear();
	}
}
