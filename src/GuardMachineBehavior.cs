/*
 * Stationary-style enemy that turns through the handler every frame and again just before firing.
 * It picks player-aimed or fixed-direction missiles from AttackType.
 */
using UnityEngine;

public class GuardMachineBehavior : EnemyBaseBehavior
{
	// Use this for initialization
    public override void Start() {
		base.Start();		
    }

    // Update is called once per frame
    public override void Update() {
		MoveHandler.AngleRotate();		
		base.Update();
    }
	
	public override void AfterSpawned()
	{
		base.AfterSpawned ();
	}

	public override void TransformAttackReady()    
    {
		Invoke("FireReady", 0f);
	}
	
	public override void FireReady()
	{
		Invoke ("FireRocket", 0f);
	}
	
	public override void FireRocket()
	{
		
		MoveHandler.AngleRotate();
		
		// An AttackType other than 1 or 2 fires nothing.
		if(AttackType == 1)	//player
		{
			MissileTargetToPlayer ();
		}
		else if(AttackType == 2)	//fixed
		{
			MissileTargetToFixed ();
		}
	}
	
	public override void MoveToDisappearPos()
	{
		base.MoveToDisappearPos();
	}
}
