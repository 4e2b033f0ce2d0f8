/*
 * Moves an enemy missile in a straight line at missileSpeed, despawns it once it leaves the camera
 * view, and damages the player on contact. Its direction is set once, by whichever AfterSpawned
 * overload the spawner calls.
 */
using UnityEngine;

// 에너미 미사일: AfterSpawned()는 플레이어를 겨누고(aimed가 꺼진 정면샷은 정면으로), AfterSpawned(offset)는 정면에서 offset만큼 벌어져 날아간다.
// 화면을 벗어나면 사라지고, 플레이어에 맞으면 자기 DamageInfo를 준다.
public class EnemyMissileBehavior : MonoBehaviour
{
	public float missileSpeed = 300.0f;
	public float curSpeed;
	public float maxSpeed = 300.0f;
	public Vector3 targetDir;
	public Transform hitPoint;
	public GameObject destructParticle;
	public bool aimed = true;		// missileList[0]: 겨누는 샷, missileList[1]: 정면샷

	void AfterSpawned()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		Vector3 dir = (aimed && player != null) ? player.transform.position - transform.position : -Vector3.forward;
		// Dropping y keeps the flight in the XZ plane even when the player sits higher or lower.
		dir.y = 0.0f;
		Fire(dir);
	}

	void AfterSpawned(float offset)
	{
		// An offset of 1 gives (1, 0, -1), which normalizes to a 45-degree spread from straight
		// ahead.
		Fire(new Vector3(offset, 0.0f, -1.0f));
	}

	void Fire(Vector3 dir)
	{
		curSpeed = missileSpeed;
		targetDir = dir.normalized;
	}

	void Update()
	{
		// Speed is per second: at 300 and a 0.02 s frame the missile moves 6 units.
		transform.position += targetDir * curSpeed * Time.smoothDeltaTime;

		if(!Global.UtilFunction.ContainsCamera(transform.position, 40))
			Global.PrefabMgr.Despawn(gameObject);
	}

	void OnTriggerEnter(Collider other)
	{
		if(!other.gameObject.CompareTag("Player"))
			return;

		// The missile's own DamageInfo supplies the damage amount.
		other.GetComponent<DamageInfo>().OnDamage(GetComponent<DamageInfo>());
		if(destructParticle != null)
		{
			GameObject effObj = Global.PrefabMgr.ParticleSpawn(destructParticle.transform);
			effObj.transform.position = other.transform.position;
		}
		Global.PrefabMgr.Despawn(gameObject);
	}
}
