/*
 * Spawns and removes game objects either through the "Prefabs" SpawnPool or by plain instantiate
 * and destroy, chosen by useObjectPool. The pool is looked up once at construction, so PoolManager
 * must already hold it by then. When not pooling, the class sends OnSpawned and OnDespawned
 * itself, so components get the same callbacks either way.
 */
using UnityEngine;
using System;

/// <summary>
/// PrefabMgr는 PoolManager에 전적으로 의존한다.
/// 
/// 사용 방법
/// 
/// 1. PoolManager에 객체를 생성하여 사이즈 등을 조절한다.
/// 
/// 2. Spawn, Despawn을 호출하여 사용한다.
/// 
/// 3. PrefabPool = PoolManager.Pools["Prefabs"]; 를 통해 PoolManager 객체에 접근할 수 있다.
/// </summary>
public class QPrefabMgr
{
	public QPrefabMgr()
	{
		Init();
	}
	private SpawnPool		prefabPool;
	
	private	readonly bool	useObjectPool;

	public Preloader Preloader { get; set; }
	
	/// <summary>
	/// The lowercase property reads and writes the same value as Preloader.
	/// </summary>
	public Preloader preloader { get { return Preloader;} set {Preloader=value;}}

	public void Init()
	{
		prefabPool = PoolManager.Pools["Prefabs"];
	}

	public GameObject EnemySpawn(Transform t)
	{
		return Spawn(t);
	}
	
	public GameObject Spawn(Transform t)
	{
		Transform newTransform;
        try
        {
        	if (useObjectPool)
        	{
	        	newTransform = prefabPool.Spawn(t);
        	}else
        	{
	        	// An instantiated copy gets no pool callback, so OnSpawned is broadcast by hand.
	        	newTransform = ((GameObject)GameObject.Instantiate(t.gameObject)).transform;
	        	
	        	newTransform.gameObject.BroadcastMessage("OnSpawned", SendMessageOptions.DontRequireReceiver);
			}
        }catch (MissingReferenceException)
        {
            // If instantiating hits a destroyed reference, it falls back to the pool.
            newTransform = prefabPool.Spawn(t);
        }

		GameObject tempGo = newTransform.gameObject;
		tempGo.active = true;
		return tempGo;
	}
	
	public GameObject Spawn(GameObject go, Vector3 pos, Quaternion rot)
	{
		Transform newTransform;
        try
        {
        	if (useObjectPool)
        	{
		        newTransform = prefabPool.Spawn(go.transform, pos, rot);
			}else
			{
		        newTransform = ((GameObject)GameObject.Instantiate(go)).transform;
		        
				newTransform.position = pos;
				newTransform.rotation = rot;
	        	
	        	newTransform.gameObject.BroadcastMessage("OnSpawned", SendMessageOptions.DontRequireReceiver);
			}
        }catch (MissingReferenceException)
        {
            newTransform = prefabPool.Spawn(go.transform);
            newTransform.position = pos;
			newTransform.rotation = rot;
        }
        
		GameObject tempGo = newTransform.gameObject;
		tempGo.active = true;
		return tempGo;
	}
	
	public GameObject ParticleSpawn(Transform t)
	{
		// Particles always go through the pool, whatever useObjectPool says.
		GameObject returnObject = prefabPool.Spawn(t).gameObject;
		
		if(returnObject == null)
			return null;
		
		returnObject.active = true;
				
		ParticleObject	particleObject = returnObject.GetComponent<ParticleObject>();
		
		// The ParticleObject component is added once, so a pooled particle keeps it on every later
		// spawn.
		if( null == particleObject)
		{
			returnObject.AddComponent<ParticleObject>();
		}
		
		
		return returnObject;
	}
	
	public GameObject ParticleSpawn(Transform t, Vector3 pos, Quaternion rot)
	{
		GameObject returnObject = ParticleSpawn(t);
		
		if(returnObject)
		{
			returnObject.transform.position = pos;
			returnObject.transform.rotation = rot;
		}

		return returnObject;
	}
	
	public void EnemyDespawn(GameObject target)
	{
		Despawn(target);
	}
	
	public void Despawn(GameObject target)
	{
		if(target == null)
		{
			return;
		}
		
		// For a pooled object, its animation is stopped and rewound first, so the next spawn
		// starts from the first frame.
		if(prefabPool.IsSpawned(target.transform))
		{
			Animation	anitmation		= target.GetComponent<Animation>();
			if(anitmation)
			{
				anitmation.Stop();
				anitmation.Rewind();
			}
			
			target.active = false;
			prefabPool.Despawn(target.transform);
		}else if( false == useObjectPool )
		{
			target.BroadcastMessage("OnDespawned", SendMessageOptions.DontRequireReceiver);
			
			UnityEngine.Object.Destroy(target);
		}
	}

}
