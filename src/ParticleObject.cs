using UnityEngine;

public class ParticleObject : MonoBehaviour {
	
	public GameObject target = null;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		GameObject obj = gameObject;
		
		if(target != null)
		{
			obj = target;
		}
		
		ParticleSystem[] pslist = obj.GetComponentsInChildren<ParticleSystem>();
		
		foreach(ParticleSystem ps in pslist)
		{
			// One live system keeps the object alive; only when all have finished is this object
			// despawned, not target.
			if(ps.IsAlive(true))
			{
				return;
			}
		}
		Global.PrefabMgr.EnemyDespawn(gameObject);
		
	}
}
