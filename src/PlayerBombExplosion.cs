/*
 * Runs one spawned bomb explosion. OnSpawned resets the lifetime and tick timers, sets the
 * first-hit damage from the ship's bomb power plus the bomb's added power, and shifts the object
 * by offset. Update despawns the object once its lifetime runs out. On each tick it switches to
 * tick damage, calls InstantBombDamage.Clear and resets the charge rate.
 */
using UnityEngine;

public class PlayerBombExplosion : MonoBehaviour {
	
	public float lifeTime = 3f;
	
	float updateTickTime;
	
	float updateLifeTime;
	
	public int tickDamage = 10;
	
	public float tick = 0.5f;
	
	public Vector3 offset = Vector3.zero;
	
	InstantBombDamage bombDamage = null;
	
	DamageInfo damageInfo = null;
		
	
	// Use this for initialization
	void Awake () {
		damageInfo = GetComponent<DamageInfo>();
		bombDamage = GetComponent<InstantBombDamage>();
	}
	
	void OnSpawned()
	{
		updateLifeTime = lifeTime;
		updateTickTime = tick;
		
		if(null != damageInfo)
		{
			damageInfo.damage = Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.BombPower + Global.PlayerInfo.GameInfo.CurrentMainShip.Bomb.Detail.AddBombPower; //가지고 있는 모든 폭탄 데미지 계산 2014-07-02
		}

		// The offset is added on every spawn, so it is relative to wherever the object was placed
		// when it was spawned.
		transform.position = transform.position + offset;
	}
	
	// Update is called once per frame
	void Update ()
	{
		updateLifeTime -= Time.smoothDeltaTime;
		if(updateLifeTime < 0)
		{
			Global.PrefabMgr.Despawn(gameObject);
			return;
		}
		
		if(null == bombDamage || null == damageInfo)
		{
			return;
		}
		
		updateTickTime -= Time.smoothDeltaTime;

		if(updateTickTime < 0)
		{
			damageInfo.damage = Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.BombTicDamage + Global.PlayerInfo.GameInfo.CurrentMainShip.Bomb.Detail.AddBombTickDamage; //가지고 있는 모든 폭탄 데미지 계산 2014-07-02
			bombDamage.Clear();
			updateTickTime = tick;
			damageInfo.BPChargeRate = Global.PlayerInfo.GameInfo.DefaultBPChargeRate;
		}
	}
}
