/*
 * Strike missile. When spawned, it marks its lane with a warning effect and plays a warning sound,
 * then one second later flies straight along z until it passes a point 2000 units behind where it
 * appeared. Touching the player ends it with an optional particle.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShorkMissileBehavior : EnemyBaseBehavior
{
	// Use this for initialization
	
	private float ShorkSpeed;
	private bool isShorkMove = false;
	public GameObject DangerParticle;
	private Vector3 mDisppaerPos;
	
	public List<string> friendTags;
	public GameObject destructParticle;
	
    public override void Start() {
		// Reads the disappear point from the handler, so the handler and SetMovePosition must be
		// set up before Start runs.
		mDisppaerPos = MoveHandler.GetDisAppearPosition();
		base.Start();
    }

    // Update is called once per frame
    public override void Update() {
		base.Update();
		if(isShorkMove)
		{	
			// The direction is recomputed every frame toward the stored target, at ShorkSpeed
			// units per second.
			Vector3 dir = mDisppaerPos - transform.position;
			dir.Normalize();
			
			Vector3 MoveStep = transform.position;
			MoveStep += dir * ShorkSpeed * Time.smoothDeltaTime;
			transform.position = MoveStep;
					
			// Despawns once it passes the target on z, which also removes its sweep entry through
			// DespawnSelf.
			if(transform.position.z < mDisppaerPos.z)
			{
				DespawnSelf ();
			}
		}
    }
	
	public override void AfterSpawned()
	{
		if(MoveHandler != null)
        {
			// The same speed drives both this object's own movement and the handler.
			ShorkSpeed = 1600f;
			MoveHandler.SetSpeed(ShorkSpeed);
			
			// 콜라이더 나오기 전까지 폭격 경고???
			MoveToDisappearPos();
        }
    }
	
	public override void MoveToDisappearPos(){
		
		transform.rotation = Quaternion.identity;
		transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
		
		GameObject effObj = Global.PrefabMgr.EnemySpawn(DangerParticle.transform);
		// The warning sits at this missile's x with y and z set to 0, and is destroyed after one
		// second.
		effObj.transform.position = new Vector3(transform.position.x, 0, 0);
		
		Destroy(effObj, 1f);
		
		// The shared spawn-manager flag lets only the first missile play the sound while it is
		// set. Nothing here clears the flag.
		if(!Global.SpawnMgr.isShorkMissileSoundOn)
		{
			QSoundMgr.Get.Play("Sound/Sound/WarningMissile_Obj");
			Global.SpawnMgr.isShorkMissileSoundOn = true;
		}
		// The flight starts after the same one second the warning is shown.
		Invoke ("ShorkMoveStart",1f);
	}
	
	public void ShorkMoveStart()
	{
		isShorkMove = true;
	}

	/// <summary>
	/// Places the missile at the appear point and sets the disappear point 2000 units lower on z.
	/// For example, (100, 0, 1500) becomes (100, 0, -500).
	/// </summary>
	public override void SetMovePosition (Vector3 Appear, Vector3 Disappear)
    {
	    AppearPosition = Appear;		
		transform.position = AppearPosition;
		DisappearPosition = AppearPosition;
        DisappearPosition.z -= 2000;

        if( MoveHandler != null ) {
            MoveHandler.SetAppearPosition( AppearPosition );
            MoveHandler.SetDisAppearPosition( DisappearPosition );
        }
    }
	
	void OnTriggerEnter( Collider other ) {
        // Only an object tagged Player destroys the missile. Other triggers are ignored.
        if( !other.gameObject.CompareTag("Player") )
            return;

		DestroyGameObject();
    }
	
	// 더 이상 문제발생 요소가 없다면, EnemyBarief와 쇼크미사일을 하나로 만들수도..
	void DestroyGameObject()
	{
		// 열화생성
		if(destructParticle != null)
		{
			GameObject effObj = Global.PrefabMgr.ParticleSpawn(destructParticle.transform);
			effObj.transform.position = transform.position;
			effObj.transform.rotation = transform.rotation;
		}
		
		Global.PrefabMgr.EnemyDespawn(this.gameObject); // TargetDestroy랑 혼용해서 사용함, 좋은 구조는 아님.
	}

}
