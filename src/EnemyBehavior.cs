using UnityEngine;

// 에너미 본체. 피해는 맞는 쪽인 여기서 준다: 플레이어의 총알(BulletBase: MissileBullet, BeamObject, PlayerSubBullet)이 닿으면
// 그 DamageInfo만큼 HP를 잃고, 몸으로 플레이어에 닿으면 자기 DamageInfo를 플레이어에게 준다.
// (에너미 미사일은 미사일이, 폭탄은 InstantBombDamage가 준다.)
// 맞으면 깜빡이고(EnemyColorBehavior) 플레이어의 폭탄 게이지가 찬다. HP가 0이면 파괴 파티클, 점수와 격추 수, 튜토리얼에 알리고 사라진다.
public class EnemyBehavior : MonoBehaviour
{
	public GameObject destructParticle;

	void OnTriggerEnter(Collider other)
	{
		DamageInfo myDamage = GetComponent<DamageInfo>();
		if(null != other.GetComponent<BulletBase>())
		{
			myDamage.OnDamage(other.GetComponent<DamageInfo>());
		}
		else if(other.gameObject.CompareTag("Player"))
		{
			other.GetComponent<DamageInfo>().OnDamage(myDamage);
		}
	}

	void OnDamaged(DamageInfo.DamageResult result)
	{
		gameObject.SendMessage("ColorChanged", SendMessageOptions.DontRequireReceiver);

		GameObject player = GameObject.FindWithTag("Player");
		PlayerBombInfo bombInfo = (null != player) ? player.GetComponent<PlayerBombInfo>() : null;
		if(null != bombInfo)
		{
			bombInfo.IncreaseBp(result.attacker.GetComponent<DamageInfo>().BPChargeRate);
		}
	}

	void OnHitDestroy()
	{
		if(null != destructParticle)
		{
			Global.PrefabMgr.ParticleSpawn(destructParticle.transform, transform.position, Quaternion.identity);
		}

		GameInfo info = Global.PlayerInfo.GameInfo;
		RewardInfo reward = GetComponent<RewardInfo>();
		info.Score += (null != reward) ? reward.Score : 0;
		info.ShootingDown++;
		if(null != TutorialMgr.Get)
		{
			TutorialMgr.Get.OnEnemyDestroy();
		}

		Global.PrefabMgr.EnemyDespawn(gameObject);
	}
}
