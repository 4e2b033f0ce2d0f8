/*
 * Moves a bullet straight along dir and limits how many non-friendly colliders it can hit before
 * it is returned to the pool, unless imotal keeps it alive. The hit budget is reset from maxHitCnt
 * in Start and on each spawn.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissileBullet : BulletBase
{
	public float m_speed = 10.0f;

	public bool imotal = false;

	public List<string> friendTags;

	public int maxHitCnt = 1;
	int hitCount = 1;
	
	protected override void Start()
	{
		Init();
		
		hitCount = maxHitCnt;
	}
	
	void OnSpawned()
	{
		hitCount = maxHitCnt;
	}
	
	protected override void Update ()
	{
		Vector3 pos = transform.position;
		
		pos += dir * m_speed * Time.smoothDeltaTime;
		
		transform.position = pos;
		
		base.Update ();
	}
	
	protected override void OnTriggerEnter(Collider other)
	{
		foreach (var tag in friendTags)
		{
			if (other.gameObject.CompareTag(tag))
			{
				return;
			}
		}
		
		hitCount--;
		
		// The effect appears only for hits that leave budget. With maxHitCnt 3, the first two hits
		// spawn an effect and the third despawns the bullet without one.
		if (hitCount > 0)
		{	
			GameObject hitEffect = Global.PrefabMgr.ParticleSpawn(Global.PrefabMgr.preloader.drillHitEffect.transform);
			
			if (null != hitEffect)
			{
				hitEffect.transform.position = this.transform.position;
			}
		}
		if (imotal == false && hitCount <= 0)
		{
			Global.PrefabMgr.Despawn(gameObject);
		}
	}
	
	protected override void OnTriggerStay(Collider other)
	{
		if (hitCount <= 0 || imotal)
		{
			return;
		}
		
		foreach (var tag in friendTags)
		{
			if (other.gameObject.CompareTag(tag))
			{
				return;
			}
		}
		
		// This runs every physics step while the colliders overlap, so lasting contact keeps
		// spending hits.
		hitCount--;
		
		if (imotal == false && hitCount <= 0)
		{
			Global.PrefabMgr.Despawn(gameObject);
		}
	}

}
