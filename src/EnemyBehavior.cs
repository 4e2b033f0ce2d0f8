using UnityEngine;

// 에너미 본체. 피해는 맞는 쪽인 여기서 준다: 플레이어의 총알(BulletBase: MissileBullet, BeamObject, PlayerSubBullet)이 닿으면
// 그 DamageInfo만큼 HP를 잃고, 몸으로 플레이어에 닿으면 자기 DamageInfo를 플레이어에게 준다.
// (에너미 미사일은 미사일이, 폭탄은 InstantBombDamage가 준다.)
// 맞으면 깜빡이고(EnemyColorBehavior) 플레이어의 폭탄 게이지가 찬다. HP가 0이면 파괴 파티클, 점수와 격추 수(보스는 보스 격추 수), 잼을 떨어뜨리고
// 튜토리얼에 알리고 사라진다.
public class EnemyBehavior : MonoBehaviour
{
	public GameObject destructParticle;
	public bool isBoss;		// BossSpawner: 격추하면 이번 판의 보스 격추 수

	void OnTriggerEnter(Collider other)
	{
		DamageInfo myDamage = GetComponent<DamageInfo>();
		// The bullet test comes first, so an object that is both a BulletBase and tagged Player
		// damages this enemy.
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
		// Without a RewardInfo the kill adds no score and drops nothing, but it is still counted.
		info.Score += (null != reward) ? reward.Score : 0;
		// A boss counts only in m_TotalBossOnce, never in ShootingDown.
		if(isBoss)
		{
			info.m_TotalBossOnce++;
		}
		else
		{
			info.ShootingDown++;
		}
		if(null != reward)
		{
			DropZems(reward);
		}
		if(null != TutorialMgr.Get)
		{
			TutorialMgr.Get.OnEnemyDestroy();
		}

		// The enemy is despawned last because the particle and the zems above read its position
		// first.
		Global.PrefabMgr.EnemyDespawn(gameObject);
	}

	// lootCount번, lootZemRate%로 잼을 떨어뜨린다: 몇 개짜리(Zem1~Zem4)인지는 LootZem 행의 확률대로
	void DropZems(RewardInfo reward)
	{
		Preloader preloader = Global.PrefabMgr.preloader;
		GameObject[] zems = { preloader.Zem1, preloader.Zem2, preloader.Zem3, preloader.Zem4 };
		QDataLootZem lootZem = QGameDataMgr.Get.FindLootZemData(reward.LootZemId);
		for(int i = 0; i < reward.lootCount; i++)
		{
			// Random.Range(0, 100) gives 0 to 99, so a lootZemRate of 0 never drops and 100 always
			// does.
			if(Random.Range(0, 100) >= reward.lootZemRate)
			{
				continue;
			}

			int pick = Random.Range(0, 100);
			int index = 0;
			// With Zem {50, 30, 15, 5}, picks 0-49 give Zem1, 50-79 Zem2, 80-94 Zem3 and 95-99
			// Zem4. The last index takes any remainder, so Zem[3] is never read.
			while(index < zems.Length - 1 && pick >= lootZem.Zem[index])
			{
				pick -= lootZem.Zem[index];
				index++;
			}
			Global.PrefabMgr.Spawn(zems[index], transform.position, Quaternion.identity);
		}
	}
}
