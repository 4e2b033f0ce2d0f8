using UnityEngine;

// 보급선, 호위기 B: 등장 위치에 와서 머문다. 떠나는 것은 SetbStateMove(true) 뒤의 MoveToDisAppear
public class MoveSupplyFormAppear : MoveBeeLine
{
	public MoveSupplyFormAppear(EnemyBaseBehavior Behavior)
		: base(Behavior)
	{
	}

	public override void MoveToAppear()
	{
		StartFire();
		DirectionMoveToTime(Owner.gameObject, AppearPosition, AppearPosition - Owner.transform.position, 3.0f, "MoveToDisappearPos");
	}

	public override void MoveToDisAppear()
	{
		if(bStateMove)
		{
			base.MoveToDisAppear();
		}
	}
}
