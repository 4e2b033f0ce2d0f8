using UnityEngine;

public class MoveTopBezier : MoveBezier
{
	public MoveTopBezier(EnemyBaseBehavior Behavior)
		: base(Behavior)
	{
	}
}
