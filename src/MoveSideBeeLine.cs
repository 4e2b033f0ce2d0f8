/*
 * Straight-line mover that starts moving when MoveToAppear is called. After the spawn-index delay
 * ends, it sends the owner toward DisappearPosition at MoveSpeed, with DespawnSelf named for the
 * end of the move, and schedules EventFire after StartFireDelayTime.
 */
using UnityEngine;

public class MoveSideBeeLine : MoveBeeLine{
public MoveSideBeeLine(EnemyBaseBehavior Behavior)
    :base(Behavior)
{
}
/*
 出現番号不使用
*/
public override void MoveToAppear()
{
	bStateMove = true;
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

			Owner.Invoke("EventFire",StartFireDelayTime);
	        // A very large delay keeps this branch from running again, so the move and fire are
	        // started only once.
	        MoveDelayTime = 1000000000;
        }
        else
        {
            MoveDelayTime -= DeltaTime;
        }
	}
    base.MoveTo(DeltaTime);
}

/*
 出現番号取得判定 
*/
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
