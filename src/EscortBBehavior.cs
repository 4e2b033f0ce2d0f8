/*
 * Escort that turns in place and fires base fixed-direction volleys. MaxStayTime seconds after
 * Start, it switches its handler to moving and leaves toward the disappear position.
 */
using UnityEngine;

public class EscortBBehavior : EnemyBaseBehavior
{
	private float StayStartTime;
	public float MaxStayTime = 5f;
	private bool isStay = true;
    // Use this for initialization
    public override void Start() {
		StayStartTime = Time.time;
		base.Start();
    }

    // Update is called once per frame
    public override void Update() {
		base.Update();
		if(isStay)
		{
			MoveHandler.AngleRotate();
			// This runs only once, because isStay is cleared. After that the enemy stops calling
			// AngleRotate.
			if(Time.time - StayStartTime > MaxStayTime)
			{
				MoveHandler.SetbStateMove(true);
				MoveHandler.MoveToDisAppear();		
				isStay = false;
			}
		}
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
		MissileTargetToFixed ();
	}
	
	public override void MoveToDisappearPos()
	{
		base.MoveToDisappearPos();
	}
}
