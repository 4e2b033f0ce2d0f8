using UnityEngine;

// 군집 기체: SetStreamDelayTime 만큼 기다린 뒤 StreamDelayMove로 출발한다
public class MoveTopBeeLineStream : MoveBeeLine
{
	public MoveTopBeeLineStream(EnemyBaseBehavior Behavior)
		: base(Behavior)
	{
	}
}
