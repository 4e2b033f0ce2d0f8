/*
 * Keeps reusable GameObject instances grouped by prefab name. Slot i of Entries holds a registered
 * prefab, and Pool[i] holds its instances. GetObject registers an unknown prefab and then looks
 * for an instance whose particle system has stopped, replaying and returning it. If none is idle,
 * it instantiates a new copy and appends it. Instances without a particle system are never handed
 * out again, because reuse depends on IsAlive. Registration fills slots in order, so up to
 * entrySize distinct prefabs fit.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPool 
{
    public class ObjectPoolEntry
    {
        public GameObject Prefab;
        public int Count;
    }
    
    public class ObjectContainer
    {
        public GameObject gameObject;
        public ParticleSystem particleSystem;
    }

    /// <summary>
    /// Only read by Start, which the constructor calls, so a later change takes effect only when
    /// Start runs again, and that replaces every list.
    /// </summary>
    public int entrySize = 300;
    
    [HideInInspector]
    public List<ObjectContainer>[] Pool;
    public ObjectPoolEntry[] Entries;
    
    /// <summary>
    /// Number of registered prefabs; every lookup scans only slots below this count.
    /// </summary>
    private int createdCount = 0;

    public ObjectPool()
    {
        Start();
    }

    public void Start()
    {        
        Pool = new List<ObjectContainer>[entrySize];
        Entries = new ObjectPoolEntry[entrySize];
        
        for (int i = 0; i < entrySize; i++)
        {
            Pool[i] = new List<ObjectContainer>();
            Entries[i] = new ObjectPoolEntry();
        }
    }

    /// <summary>
    /// Stops at the first entry whose prefab name matches and returns null when none of its
    /// instances is idle, so the caller creates another.
    /// </summary>
    public GameObject GetRecycleObject(GameObject obj)
    {        
        for (int i = 0; i < createdCount; i++)
        {
            if (Entries[i].Prefab.name == obj.name)
            {               
                for (int k = 0; k < Pool[i].Count; k++)
                {
                    ObjectContainer c = Pool[i][k];
                    
                    ParticleSystem ps = c.particleSystem;
                    
                    if (ps != null && !ps.IsAlive())
                    {
                        ps.Play();
                        return c.gameObject;
                    }
                }
                
                break;
            }
            
        }
        
        return null;
    }
    
    public bool IsPooledObject(GameObject obj)
    {        
        for (int i = 0; i < createdCount; i++)
        {
            if (Entries[i].Prefab.name == obj.name)
            {
                return true;
            }
        }
        
        return false;
    }

    private int GetEntryIndex(GameObject obj)
    {        
        for (int i = 0; i < createdCount; i++)
        {
            if (Entries[i].Prefab.name == obj.name)
            {
                return i;
            }
        }
        
        return -1;
    }

    /// <summary>
    /// Appends the prefab at the next free slot; its Count stays 0 until an instance is created.
    /// </summary>
    private void PoolEntry(GameObject obj)
    {
        Entries[createdCount].Prefab = obj;
        createdCount++;
    }

    private GameObject PoolObject(GameObject obj)
    {
        int index = GetEntryIndex(obj);
       
       	if (index == -1)
       	{
       		Debug.Log("pool wrongObject");
       		return null;
       	}
        
        GameObject newGameObject = Object.Instantiate(obj) as GameObject;
        
        ObjectContainer container = new ObjectContainer();
        
        container.gameObject = newGameObject;
        container.particleSystem = newGameObject.GetComponent<ParticleSystem>();

        // The "Item_Take_Fx" prefab keeps its particle system on the child "Coin_Take", so that
        // child's system is stored for the idle check and the effect can be recycled.
        if(container.particleSystem == null)
        {
        	if(obj.name == "Item_Take_Fx") // for WeaponTakeEffect
        	{
        		if(newGameObject.transform.FindChild("Coin_Take") != null )
        		{
        			GameObject coin = newGameObject.transform.FindChild("Coin_Take").gameObject;
        			container.particleSystem = coin.GetComponent<ParticleSystem>();
        		}
        	}
        }

        // Inserting at Count appends the container to the end of the list.
        Pool[index].Insert(Pool[index].Count, container);
        
        // Count mirrors the list size only for instances created here; AddObject does not update
        // it.
        Entries[index].Count = Pool[index].Count;
        
        return newGameObject;
    }

    public GameObject GetObject(GameObject obj, Vector3 position, Quaternion rotation)
    {  
        GameObject newGameObject = GetObject(obj);
	
        newGameObject.transform.position = position;
        newGameObject.transform.rotation = rotation;
	
        return newGameObject;
    }

    /// <summary>
    /// Example: the first request for a prefab named "Bullet" registers it and instantiates a copy;
    /// later requests replay a stopped copy or instantiate another.
    /// </summary>
    public GameObject GetObject(GameObject obj)
    {
        GameObject newGameObject = null;

        if (!IsPooledObject(obj))
        {
            PoolEntry(obj);
        }
        else
        {
            newGameObject = GetRecycleObject(obj);
        }
        
        if (newGameObject != null)
        {
            return newGameObject;
        }
        
        return PoolObject(obj);
    }

    /// <summary>
    /// Stores the given object itself under its own name, and registers that name first if it is
    /// new.
    /// </summary>
    public void AddObject(GameObject obj)
    {
        if (!IsPooledObject(obj))
        {
            PoolEntry(obj);
        }
                
        int index = GetEntryIndex(obj);
        
        if (index == -1)
        {
            return;
        }

        ObjectContainer container = new ObjectContainer();
        
        container.gameObject = obj;
        container.particleSystem = obj.GetComponent<ParticleSystem>();
    
        Pool[index].Add(container);
    }
}
