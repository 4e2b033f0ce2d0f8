using UnityEngine;

public class TurtleBehavior : EnemyBaseBehavior
{
	// Use this for initialization
	
	public float LateDestroyTime = 5f;	// 5초 후 자폭 (데이타 TurtleMaxStayTime)

	/// <summary>
	/// Needs an EnemyBehavior on the same object for the particle. The despawn follows 0.3 s later.
	/// </summary>
	private void SelfDestroyTurtle()
	{
		// Particles/_DestructParticle
		GameObject DestructParticle = Global.PrefabMgr.ParticleSpawn(gameObject.GetComponent<EnemyBehavior>().destructParticle.transform);
		DestructParticle.transform.position = gameObject.transform.position;
		
		Invoke("DespawnSelf", 0.3f);
	}
	
    public override void Start() 
	{
		base.Start();
		// The self-destruct timer counts from Start.
		Invoke ("SelfDestroyTurtle", LateDestroyTime);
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
		MissileTargetToFixed ();
	}
	
	public override void MoveToDisappearPos()
	{
		base.MoveToDisappearPos();
	}
	
	// 원래 보우머신은 상조하는게 없으므로 부모에게 FireRocket을 상속받는 꼼수는 어려우니, 여기서 미사일까지 만든다.. 전체적으로 재수정 필요
	public override void MissileTargetToFixed()
	{		
		// A ring of AttackCount shots, each turning the gun by 360/AttackCount. With 4, shots go
		// at 90, 180, 270 and 360°. With 0, the loop never runs.
		float degree = 360f / AttackCount;
				
		for(int Post = 1; Post <= AttackCount; Post++)
		{
			GameObject InstanceObject = Global.PrefabMgr.EnemySpawn(missileList[0].transform);
			InstanceObject.transform.position = gunTransform.transform.position;
			
			gunTransform.transform.Rotate(new Vector3(0, 1, 0) * degree);
			// Uses forward directly. The supply ship negates forward.
			Vector3 dir = gunTransform.transform.forward;
			
			InstanceObject.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
						
			InstanceObject.GetComponent<DamageInfo>().damage = 1;
			InstanceObject.GetComponent<TurtleMissileBehavior>().FireRotationTurret(AttackCount, dir);
		}
		
		// Resets so the next ring starts from the same orientation.
		gunTransform.transform.localRotation = Quaternion.identity; // 한 바퀴 돌았으니 원점 리셋;
	}
}
