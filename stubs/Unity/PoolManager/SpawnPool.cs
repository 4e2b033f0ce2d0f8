// Stand-in for PoolManager's SpawnPool: Spawn hands out a despawned instance of the prefab again, else a new copy,
// as a child of the pool, placed, active, with OnSpawned sent down its hierarchy; Despawn sends OnDespawned and
// deactivates it to wait for the next Spawn. The pool enters PoolManager.Pools under poolName (else its object's name).
using System.Collections.Generic;
using UnityEngine;

public class SpawnPool : MonoBehaviour
{
	public string poolName = "";

	readonly List<Transform> m_spawned = new List<Transform>();
	readonly List<Transform> m_despawned = new List<Transform>();
	readonly Dictionary<Transform, Transform> m_prefabOf = new Dictionary<Transform, Transform>();

	void Awake()
	{
		if (poolName == "")
			poolName = name;
		PoolManager.Pools[poolName] = this;
	}

	void OnDestroy()
	{
		SpawnPool registered;
		if (PoolManager.Pools.TryGetValue(poolName, out registered) && ReferenceEquals(registered, this))
			PoolManager.Pools.Remove(poolName);
	}

	public Transform Spawn(Transform prefab)
	{
		return Spawn(prefab, Vector3.zero, Quaternion.identity);
	}

	public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
	{
		Transform inst = null;
		m_despawned.RemoveAll(t => t == null);
		foreach (Transform t in m_despawned)
		{
			if (m_prefabOf[t] == prefab)
			{
				inst = t;
				break;
			}
		}
		if (inst != null)
			m_despawned.Remove(inst);
		else
		{
			inst = ((GameObject)Instantiate(prefab.gameObject)).transform;
			m_prefabOf[inst] = prefab;
		}
		inst.position = pos;
		inst.rotation = rot;
		inst.parent = transform;
		m_spawned.Add(inst);
		inst.gameObject.SetActive(true);
		inst.gameObject.BroadcastMessage("OnSpawned", SendMessageOptions.DontRequireReceiver);
		return inst;
	}

	public void Despawn(Transform instance)
	{
		if (!m_spawned.Remove(instance))
		{
			Debug.LogError(poolName + ": " + instance.name + " was not spawned by this pool");
			return;
		}
		m_despawned.Add(instance);
		instance.gameObject.BroadcastMessage("OnDespawned", SendMessageOptions.DontRequireReceiver);
		instance.gameObject.SetActive(false);
	}

	public bool IsSpawned(Transform instance)
	{
		return m_spawned.Contains(instance);
	}
}
