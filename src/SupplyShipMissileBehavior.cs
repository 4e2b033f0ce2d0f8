/*
 * Missile for the supply ship. It flies straight along the direction given by FireRotationTurret
 * at maxSpeed, and despawns when it leaves the camera area or hits the player.
 */
using UnityEngine;

public class SupplyShipMissileBehavior : EnemyMissileBehavior
{
	// Use this for initialization
    void Start() 
	{
    }

    // Update is called once per frame
    void Update() {
        transform.position += (targetDir * curSpeed * Time.smoothDeltaTime);
		
        // 40 is the margin passed to the camera check. Once outside it, the missile goes back to
        // the pool.
        if( !Global.UtilFunction.ContainsCamera(transform.position, 40) )
            Global.PrefabMgr.Despawn( this.gameObject );
    }
	
	/// <summary>
	/// mAttackCount is not used here. Speed and direction are fixed once and never steer afterward.
	/// </summary>
	public void FireRotationTurret(int mAttackCount, Vector3 mdir)	
	{
		curSpeed = maxSpeed;
		targetDir = mdir;
	}
	
	void OnTriggerEnter (Collider other)
    {
		ProcessDamage(other);
    }
	
	/// <summary>
	/// Handling OnTriggerStay as well means a player who is already inside the trigger still gets
	/// hit.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		ProcessDamage(other);
	}
	
	void ProcessDamage(Collider other)
	{
		DamageInfo di = other.GetComponent<DamageInfo>();
		// Only Player-tagged colliders take damage, and the missile is removed after its first
		// hit.
		if( other.gameObject.CompareTag("Player") ) {
					
			hitPoint = other.gameObject.transform;
			di.OnDamage(GetComponent<DamageInfo>());
						
			DestroyGameObject();
		}
	}
	
	void DestroyGameObject()
	{
		if(destructParticle != null)
		{	
			GameObject effObj = Global.PrefabMgr.ParticleSpawn(destructParticle.transform);
			// The particle is placed at the hit player's position and rotation, not at the
			// missile's.
			effObj.transform.position = hitPoint.position;
			effObj.transform.rotation = hitPoint.rotation;
		}
		Global.PrefabMgr.Despawn( this.gameObject );
	}
}
