/*
 * Supply ship that keeps facing 180° about Y. It fires a fan of missiles spaced 30° apart from
 * missileList[0], using the same invoke chain as the escorts.
 */
using UnityEngine;

public class SupplyShipBehavior : EnemyBaseBehavior
{
	// Use this for initialization
    public override void Start() {
		base.Start();
    }

    // Update is called once per frame
    public override void Update() {
		base.Update();
		// The facing is reset every frame after the base move, so the handler cannot turn the
		// ship.
		transform.rotation = Quaternion.AngleAxis(180, new Vector3(0,1,0));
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
	
	/// <summary>
	/// Post runs from -AttackCount/2 to AttackCount/2 using integer division. A count of 3 gives 3
	/// missiles at -30°, 0° and 30°, but an even count of 4 gives -2 to 2, which is 5 missiles.
	/// </summary>
	public override void MissileTargetToFixed()
	{		
		float degree = 30;
		gunTransform.transform.rotation = Quaternion.Euler (new Vector3 (0.0f, 0.0f, 0.0f));
		
		for(int Post = -AttackCount/2; Post <= AttackCount/2; Post++)
		{
			GameObject InstanceObject = Global.PrefabMgr.EnemySpawn(missileList[0].transform);
			InstanceObject.transform.position = gunTransform.transform.position;		
			
			if(Post != 0)
			{
				degree = 30f;
				degree *= Post;
				gunTransform.transform.Rotate(new Vector3(0, 1, 0) * degree);
			}
				
			// The missile flies against the turned gun's forward direction.
			Vector3 dir = -gunTransform.transform.forward;
			
			// The gun is reset after each shot, so each angle comes from zero rather than adding
			// up.
			gunTransform.transform.rotation = Quaternion.Euler (new Vector3 (0.0f, 0.0f, 0.0f));
			
			InstanceObject.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
						
			InstanceObject.GetComponent<DamageInfo>().damage = 1;
			InstanceObject.GetComponent<SupplyShipMissileBehavior>().FireRotationTurret(AttackCount, dir);
		}
		
		PlayAnim(AnimationSet.Attack_ReadyBack);
	}
}
