/*
 * Rider enemy that, on its attack, can become immune behind a spawned shield. It then broadcasts
 * OnAppearPos and fires at once, with no ready step.
 */
using UnityEngine;

public class RiderBehavior : EnemyBaseBehavior
{
	public bool isBuffShield;
	
	/// <summary>
	/// With isBuffShield set, this sets Imotal on DamageInfo and parents a shield at this enemy's
	/// origin. Each call spawns another shield.
	/// </summary>
	public override void OnBuffShield()
	{
		if(isBuffShield)
		{
			DamageInfo di = this.gameObject.GetComponent<DamageInfo>();
			di.Imotal = true;
			
			GameObject Shield = Global.PrefabMgr.EnemySpawn(Global.PrefabMgr.preloader.ProtectShield.transform);
			Shield.transform.parent = transform;
			Shield.transform.localPosition = Vector3.zero;	
		}
	}

	// Use this for initialization
    public override void Start() {
		base.Start();		
    }

    // Update is called once per frame
    public override void Update() {
		
		base.Update();		
    }
	
	public override void AfterSpawned()
	{
		transform.rotation = Quaternion.identity;	
		
		PlayAnim(AnimationSet.Idle);
		base.AfterSpawned ();
		
	}

	public override void TransformAttackReady()    
    {
        OnBuffShield();
        // DontRequireReceiver stops Unity from logging an error when no component handles
        // OnAppearPos.
        gameObject.BroadcastMessage("OnAppearPos", SendMessageOptions.DontRequireReceiver);      
		FireRocket ();
	}
	
	public override void FireReady()
	{
		
	}
	
	public override void FireRocket()
	{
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
