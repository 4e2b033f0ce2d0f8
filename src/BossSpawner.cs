/*
 * While no boss lives, each frame looks up the current appear row, counts time and, once it is
 * due, spawns the boss, moves on to the next row and runs that row's stage script as a coroutine.
 * A null row stops all further spawning.
 */
using UnityEngine;

// 보스 등장: BossAppear 테이블의 행마다 SpawnTime/100 초가 지나면 보스를 "Spawn Position"에서
// "Appear Position"으로 불러낸다. 보스가 살아 있는 동안 Appeared이고, 에너미 웨이브는 멈춘다.
public class BossSpawner : MonoBehaviour
{
	public GameObject bossPrefab;

	private GameObject m_boss;
	public GameObject Boss { get { return m_boss; } }	// 튜토리얼의 BossDestroy
	/// <summary>
	/// Rows are looked up from 1 upward.
	/// </summary>
	private int m_appearIndex = 1;
	private float m_time;

	public bool Appeared
	{
		get { return m_boss != null; }
	}

	void Update()
	{
		QDataBossApper appear = QGameDataMgr.Get.FindBossAppearData(m_appearIndex);
		if(appear == null || Appeared)
		{
			return;
		}

		m_time += Time.smoothDeltaTime;
		// SpawnTime is in hundredths of a second: 250 waits 2.5 s.
		if(m_time >= appear.SpawnTime / 100.0f)
		{
			AppearBoss(appear.BossID01);
			// Because Update returns while Appeared, the next row's wait only starts after this
			// boss is gone.
			PassBoss();
			// The LevelData type is built by reflection from its name, given this spawner as
			// parentBehavior and run as a coroutine on it.
			LevelData stage = (LevelData)System.Activator.CreateInstance(System.Type.GetType(appear.StageScript));
			stage.parentBehavior = this;
			StartCoroutine(stage.DoScript());
		}
	}

	// 지금 기다리는 보스를 건너뛴다
	public void PassBoss()
	{
		m_appearIndex++;
		m_time = 0.0f;
	}

	public void AppearBoss(int BossID)
	{
		Transform spawn = transform.FindChild("Spawn Position");
		Transform appear = transform.FindChild("Appear Position");

		m_boss = Global.PrefabMgr.EnemySpawn(bossPrefab.transform);
		Global.WorldBound.enemies.Add(new EnemyReference(m_boss));
		m_boss.transform.position = spawn.position;
		// A 180-degree turn about Y points the boss's forward along -Z.
		m_boss.transform.rotation = Quaternion.AngleAxis(180.0f, Vector3.up);

		QDataBossAbility ability = QGameDataMgr.Get.FindBossAbilityData(BossID);
		DamageInfo damageInfo = m_boss.GetComponent<DamageInfo>();
		// Without an ability row or a DamageInfo, the prefab's own values stay.
		if(ability != null && damageInfo != null)
		{
			damageInfo.hp = ability.HP;
			damageInfo.damage = ability.BodyDamage;
			m_boss.GetComponent<RewardInfo>().Score = ability.Score;
			m_boss.GetComponent<EnemyBehavior>().isBoss = ability.IsBoss;
		}
		// Glides from the spawn point to the appear point over 3 seconds.
		iTween.MoveTo(m_boss, iTween.Hash("position", appear.position, "time", 3.0f, "easetype", "easeInOutQuad"));
	}
}
