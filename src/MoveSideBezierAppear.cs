/*
 * Bézier mover whose entry depends on the squadron formation and which also updates its rotation
 * after every curve step.
 */
using UnityEngine;

public class MoveSideBezierAppear : MoveBezier
{
    public MoveSideBezierAppear(EnemyBaseBehavior Behavior)
        : base(Behavior)
    {
    }
	public override void MoveTo(float DeltaTime)
	{
		base.MoveTo(DeltaTime);
    	UpdateAppearRotation();
	}
	public override void MoveToAppear()
	{
		switch(SquadronType)
		{
		case SQUADRON_TYPE.SQUADRON_TYPE_HORIZONTAL:
		case SQUADRON_TYPE.SQUADRON_TYPE_DIAMOND:
		case SQUADRON_TYPE.SQUADRON_TYPE_SHAPEW:
		case SQUADRON_TYPE.SQUADRON_TYPE_SHAPEM:
		case SQUADRON_TYPE.SQUADRON_TYPE_GROUPM:
		case SQUADRON_TYPE.SQUADRON_TYPE_GROUPW:
			// Listed formations wait MoveDelayTime through the owner's DelayMoveFunc; other types
			// appear at once through the base.
			Owner.Invoke("DelayMoveFunc", MoveDelayTime);
			break;
		default:
        	base.MoveToAppear();
			break;
		}
	}
	public override void SetMovePattern(SPAWNPOSITION_PATTERN Pattern, int  SpawnIndex)
	{
		base.SetMovePattern(Pattern, SpawnIndex);
		SetDelayTime(SpawnIndex);
	}
		
	public override void SetDelayTime(int SpawnIndex)
	{
		base.SetDelayTime(SpawnIndex);
	}
}
