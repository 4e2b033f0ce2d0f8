/*
 * Straight-line mover whose entry depends on the squadron formation. Formation squadrons delay
 * through the owner's DelayMoveFunc, and DelayBeeMoveToAppear then flies to AppearPosition and
 * names MoveToDisappearPos for the end of that move. MoveTo later sends the enemy to
 * DisappearPosition once the delay ends and updates its rotation each step.
 */
using UnityEngine;

public class MoveSideBeeLineAppear : MoveBeeLine{
public MoveSideBeeLineAppear(EnemyBaseBehavior Behavior)
    :base(Behavior)
{
}
/*
 出現番号不使用
*/
public override void MoveToAppear()
{
	// Each listed formation waits MoveDelayTime through the owner's DelayMoveFunc; other types
	// appear at once through the base.
	switch(SquadronType)
	{
	case SQUADRON_TYPE.SQUADRON_TYPE_HORIZONTAL:
	case SQUADRON_TYPE.SQUADRON_TYPE_DIAMOND:
	case SQUADRON_TYPE.SQUADRON_TYPE_SHAPEW:
	case SQUADRON_TYPE.SQUADRON_TYPE_SHAPEM:
	case SQUADRON_TYPE.SQUADRON_TYPE_GROUPM:
	case SQUADRON_TYPE.SQUADRON_TYPE_GROUPW:
		Owner.Invoke("DelayMoveFunc", MoveDelayTime);
		break;
	default:
    	base.MoveToAppear();
		break;
	}
}
	
public override void DelayBeeMoveToAppear()
{
	Vector3 moveDir = AppearPosition-Owner.transform.position;
	DirectionMoveToTime(Owner.gameObject, AppearPosition, moveDir, 1, "MoveToDisappearPos");		
	// Sets the yaw to 180 degrees around world up, facing -z.
	Owner.transform.rotation = Quaternion.AngleAxis(180.0f, Vector3.up);
}

/*
 処理中
*/
public override void MoveTo(float DeltaTime)
{
	if(bStateMove)
	{
		bStateAppear = false;
        if(MoveDelayTime<=0)
        {
			//CHANGE MOVESTATE
			MoveToSpeed(Owner.gameObject, DisappearPosition,  MoveSpeed, "DespawnSelf");
	        // A very large delay keeps the departure from being started again.
	        MoveDelayTime = 1000000000;
        }
        else
        {
            MoveDelayTime -= DeltaTime;
        }
	}
    base.MoveTo(DeltaTime);
	UpdateAppearRotation();
}

/*
 出現番号取得判定 
*/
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
