using System.IO;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// In game, the scenery and the stage: the scrolling background, effects that clean up after themselves, stage scripts.
public class SceneryTests : GameTest
{
	// a run from the hangar's start: MainGameScene built by the host, its objects started
	BackgroundControllerExtend LoadGame()
	{
		Boot();
		Global.PlayerInfo.GameInfo = new GameInfo(Global.PlayerInfo.CurrentMainShip);
		Application.LoadLevel("MainGameScene");
		// one step builds the scene, the next starts its scripts
		EngineDriver.Run(2 * Time.Step);
		return (BackgroundControllerExtend)Object.FindObjectOfType(typeof(BackgroundControllerExtend));
	}

	[Fact]
	public void BackgroundQuadsScrollAndWrapInOrder()
	{
		BackgroundControllerExtend background = LoadGame();
		List<Transform> quads = new List<Transform>();
		foreach (Transform quad in background.transform)
			quads.Add(quad);
		Assert.Equal(background.BackGroundCreateCount, quads.Count);
		// the spacing of the two quads is the height one moves up by on a wrap
		float height = quads[1].position.z - quads[0].position.z;

		List<int> wraps = new List<int>();
		// 12 s at 30 frames a second
		for (int frame = 0; frame < 12 * 30; frame++)
		{
			float[] before = quads.ConvertAll(q => q.position.z).ToArray();
			EngineDriver.Step();
			for (int i = 0; i < quads.Count; i++)
			{
				// 1 - i takes the other quad: the test holds only for two quads
				float z = quads[i].position.z, other = quads[1 - i].position.z;
				if (z > before[i])
				{
					wraps.Add(i);
					// a wrapped quad lands one height above the other
					Assert.Equal(other + height, z);
				}
				else
					Assert.InRange(before[i] - z, 15f, 17f);
			}
			// the play field (z -480..480) is covered all along
			Assert.True(Mathf.Min(quads[0].position.z, quads[1].position.z) - height / 2 <= -480f);
			Assert.True(Mathf.Max(quads[0].position.z, quads[1].position.z) + height / 2 >= 480f);
		}
		// four wraps in 12 s, the two quads in turn
		Assert.Equal(new List<int> { 0, 1, 0, 1 }, wraps);
	}

	// every decoration material shows up in time (Random.Range's max is exclusive: Length, not Length - 1);
	// a decoration cleared when its quad wraps takes its mesh with it
	[Fact]
	public void BackgroundDecorationsUseEveryMaterialAndLeaveNoMeshBehind()
	{
		BackgroundControllerExtend background = LoadGame();
		HashSet<string> seen = new HashSet<string>();
		Dictionary<Mesh, GameObject> things = new Dictionary<Mesh, GameObject>();
		// 60 s at 30 frames a second, long enough for every material to come up
		for (int frame = 0; frame < 60 * 30; frame++)
		{
			EngineDriver.Step();
			foreach (MeshRenderer r in background.GetComponentsInChildren<MeshRenderer>())
				seen.Add(r.material.name);
			foreach (MeshFilter f in background.GetComponentsInChildren<MeshFilter>())
				if (f.name == "thing")
					things[f.mesh] = f.gameObject;
		}
		foreach (Material m in background.m_materials)
			Assert.Contains(m.name, seen);
		foreach (Material m in background.m_materialsBall)
			Assert.Contains(m.name, seen);
		// a decoration gone (its object equals null) must have taken its mesh too
		List<Mesh> cleared = new List<Mesh>(things.Keys).FindAll(mesh => things[mesh] == null);
		Assert.NotEmpty(cleared);
		Assert.All(cleared, mesh => Assert.True(mesh == null));
	}

	[Fact]
	public void FadeReachesItsEndColourInFadeTime()
	{
		BackgroundControllerExtend background = LoadGame();
		MeshRenderer quad = background.GetComponentInChildren<MeshRenderer>();
		Assert.Equal(background.startColor, quad.material.color);

		background.FadeOut();
		EngineDriver.Run(background.fadeTime / 2);
		// halfway, red lies strictly between its start and end values, 0.01 clear of each
		Assert.InRange(quad.material.color.r, background.EndColor.r + 0.01f, background.startColor.r - 0.01f);
		EngineDriver.Run(background.fadeTime / 2);
		Assert.Equal(background.EndColor.r, quad.material.color.r, 3);
		Assert.Equal(background.EndColor.a, quad.material.color.a, 3);

		background.FadeIn();
		EngineDriver.Run(background.fadeTime);
		Assert.Equal(background.startColor.r, quad.material.color.r, 3);
	}

	// the run's ship has its shadow: it keeps its offset from the ship, turned round once when inverse
	[Fact]
	public void ShadowFollowsTheShipTurnedOnce()
	{
		Boot();
		Global.PlayerInfo.GameInfo = new GameInfo(Global.PlayerInfo.CurrentMainShip);
		Application.LoadLevel("MainGameScene");
		EngineDriver.Step();
		// the flag is set on the prefabs before the ship spawns, so the spawned ship's shadow has
		// it
		foreach (GameObject prefab in ((PlayerControlMgr)Object.FindObjectOfType(typeof(PlayerControlMgr))).playerPrefabList)
			prefab.transform.Find("Shadow").GetComponent<PlayerShadow>().inverse = true;
		EngineDriver.Run(2 * Time.Step);
		GameObject ship = GameObject.FindWithTag("Player");
		Transform shadow = ship.transform.Find("Shadow");
		Vector3 offset = shadow.position - ship.transform.position;
		for (int i = 0; i < 3; i++)
		{
			ship.transform.position += new Vector3(5f, 0f, 0f);
			EngineDriver.Step();
			Assert.Equal(ship.transform.position + offset, shadow.position);
			// 180 on every frame: the turn is not added again as the ship moves
			Assert.Equal(180f, shadow.eulerAngles.y, 3);
		}
	}

	// a particle effect goes back to the pool when its particles end, each time it is spawned; a text after a second
	[Fact]
	public void EffectsCleanUpAfterThemselves()
	{
		LoadGame();
		GameObject prefab = EngineDriver.BuildPrefab(() =>
		{
			GameObject fx = new GameObject("HitFx");
			new GameObject("Sparks").AddComponent<ParticleSystem>().transform.parent = fx.transform;
			return fx;
		});
		for (int i = 0; i < 2; i++)
		{
			GameObject effect = Global.PrefabMgr.ParticleSpawn(prefab.transform);
			// 0.9 s in, the particles still play; 1.1 s in they have ended; the second pass is the
			// pool's reused instance
			EngineDriver.Run(0.9f);
			Assert.True(effect.activeInHierarchy);
			EngineDriver.Run(0.2f);
			Assert.False(effect.activeInHierarchy);
		}

		GameObject text = Global.PrefabMgr.Spawn(EngineDriver.BuildPrefab(() => new GameObject("Text", typeof(InGameTextBehavior))).transform);
		EngineDriver.Run(0.9f);
		Assert.True(text != null);
		EngineDriver.Run(0.2f);
		// the text is destroyed, not returned to the pool
		Assert.True(text == null);
	}

	// the pool hands back an instance whose particles have ended, playing again; a new one while they play
	[Fact]
	public void ObjectPoolReusesAnEffectOnceItsParticlesEnd()
	{
		GameObject prefab = EngineDriver.BuildPrefab(() => new GameObject("Fx", typeof(ParticleSystem)));
		ObjectPool pool = new ObjectPool();
		GameObject first = pool.GetObject(prefab);
		// the first still plays, so the pool makes a second
		Assert.NotSame(first, pool.GetObject(prefab));
		// 1.1 s is past the particles' end
		EngineDriver.Run(1.1f);
		Assert.Same(first, pool.GetObject(prefab));
		Assert.True(first.GetComponent<ParticleSystem>().isPlaying);
	}

	// the BossAppear row's StageScript (LevelTemplate) runs when its boss appears; the boss and the waves' enemies are its
	// enemies: the stage ends 5 s after the last of them is gone. The boss's kill scores its BossAbility row and is a boss
	// kill, which the run's finish keeps as the best.
	[Fact]
	public void BossRowsStageEndsOnlyAfterItsEnemiesAreGoneAndFiveSecondsAndTheBossKillCounts()
	{
		StringWriter log = new StringWriter();
		TextWriter stderr = System.Console.Error;
		// stderr captured to catch the "Stage End" line
		System.Console.SetError(log);
		try
		{
			LoadGame();
			BossSpawner bossSpawner = (BossSpawner)Object.FindObjectOfType(typeof(BossSpawner));
			// up to 200 s, one second at a time, until the boss is in
			for (int second = 0; second < 200 && !bossSpawner.Appeared; second++)
				EngineDriver.Run(1f);
			// spawning off, so no new enemy holds the stage open
			Global.SpawnMgr.enabled = false;
			Assert.Contains(Global.WorldBound.enemies, e => e.Target != null && e.Target.name == bossSpawner.bossPrefab.name + "(Clone)");
			Assert.True(Global.WorldBound.enemies.Count > 1);	// the waves' enemies went in too

			// ten seconds with its enemies alive and no end
			EngineDriver.Run(10f);
			Assert.DoesNotContain("Stage End", log.ToString());
			GameInfo info = Global.PlayerInfo.GameInfo;
			int score = info.Score, kills = info.ShootingDown;
			DamageInfo blow = new GameObject("Blow").AddComponent<DamageInfo>();
			blow.damage = 1000;
			bossSpawner.Boss.GetComponent<DamageInfo>().OnDamage(blow);
			// the boss's kill scores 1000 from its row, but counts as a boss kill, not in
			// ShootingDown
			Assert.Equal(score + 1000, info.Score);
			Assert.Equal(kills, info.ShootingDown);
			Assert.Equal(1, info.m_TotalBossOnce);
			foreach (EnemyReference enemy in Global.WorldBound.enemies)
				Object.Destroy(enemy.Target);
			// 4.9 s then 5.1 s bracket the 5 s wait after the last enemy is gone
			EngineDriver.Run(4.9f);
			Assert.DoesNotContain("Stage End", log.ToString());
			EngineDriver.Run(0.2f);
			Assert.Contains("Stage End", log.ToString());

			GameObject.Find("ContinuePanel").GetComponent<ContinueGameDialog>().RequestFinish();
			// the finish saves the boss kill as the best, "1"
			Assert.Equal("1", PlayerPrefs.GetString("HighBossKill"));
		}
		finally
		{
			System.Console.SetError(stderr);
		}
	}
}
