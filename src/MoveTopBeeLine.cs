using UnityEngine;

// 위에서 등장 위치까지 내려온 뒤 퇴장 위치로 직진
public class MoveTopBeeLine : MoveBeeLine
{
	public MoveTopBeeLine(EnemyBaseBehavior Behavior)
		: base(Behavior)
	{
	}

	public override void MoveToAppear()
	{
		base.MoveToAppear();
		DelayBeeMoveToAppear();
	}
}
