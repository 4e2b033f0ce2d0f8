/*
 * Drives the game's enemy waves frame by frame through EngineDriver, from a run started with the
 * hangar's start button. Most tests first call WithoutShip, which steps one frame so the ship
 * exists and then deactivates every Player-tagged object, leaving the waves alone on the field.
 * Enemies re-queries the scene each time it is called, so its counts reflect only enemies still
 * active at that moment. Point reads spawn markers under SpawnEnemyMgr, and Near compares
 * positions. Several tests disable SpawnEnemyMgr so that its timed rows stop while its Spawn and
 * placement methods stay callable by hand.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameEnemyTests : GameTest
{
	static List<EnemyBaseBehavior> Enemies()
	{
		List<EnemyBaseBehavior> list = new List<EnemyBaseBehavior>();
		// Object.FindObjectsOfType returns only active objects, so deactivated or destroyed
		// enemies drop out of the counts.
		foreach (EnemyBaseBehavior e in Object.FindObjectsOfType(typeof(EnemyBaseBehavior)))
			list.Add(e);
		return list;
	}

	static Vector3 Point(string name)
	{
		// The name is a child path under SpawnEnemyMgr; an unknown marker makes Find return null
		// and the call throw.
		return GameObject.Find("SpawnEnemyMgr/" + name).transform.position;
	}

	static void Near(Vector3 expected, Vector3 actual, float within)
	{
		// The distance is full 3D, but the message prints only x and z because the play field lies
		// in the XZ plane.
		Assert.True((expected - actual).magnitude <= within, "expected " + expected.x + "," + expected.z + " got " + actual.x + "," + actual.z);
	}

	// a run whose ship is put away (it would shoot the enemies down): the waves alone
	static void WithoutShip()
	{
		// The ship only exists after MainGameScene's scripts have started, so one frame must pass
		// before it can be found and put away.
		EngineDriver.Step();
		foreach (GameObject ship in GameObject.FindGameObjectsWithTag("Player"))
			ship.SetActive(false);
	}

	[Fact]
	public void TheStartButtonLoadsARunForTheCurrentPlane()
	{
		StartRun();

		Assert.Equal("MainGameScene", Application.loadedLevelName);
		// Assert.Same requires the run to hold the very instance picked in the lobby, not a copy.
		Assert.Same(Global.PlayerInfo.CurrentMainShip, Global.PlayerInfo.GameInfo.CurrentMainShip);
		Assert.Equal(0, Global.PlayerInfo.GameInfo.Score);
	}

	[Fact]
	public void TheFirstRowSpawnsItsSquadAtTheTopAfterItsTimeAndLinesItUp()
	{
		StartRun();
		// The start time is taken before WithoutShip's step, so the measured delay includes that
		// frame.
		float start = Time.time;
		WithoutShip();
		// The 2 s cap keeps the loop finite if the row never spawns.
		while (Enemies().Count == 0 && Time.time - start < 2f)
			EngineDriver.Step();

		// row 1: after 100/100 s, five riders at SpawnTop1-5, a horizontal line at the appear point's height
		Assert.InRange(Time.time - start, 1f, 1.1f);
		List<EnemyBaseBehavior> riders = Enemies();
		Assert.Equal(5, riders.Count);
		// Rider i is matched to SpawnTop(i+1), which relies on FindObjectsOfType returning the
		// riders in spawn order.
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal(201, riders[i].GetEnemyPrefabNum());
			Near(Point("SpawnTop" + (i + 1)), riders[i].transform.position, 0.01f);
		}
		// After one more second, each rider keeps its spawn x and takes AppearPoint's z. For
		// example, the third rider ends at (SpawnTop3.x, 0, AppearPoint.z).
		EngineDriver.Run(1f);
		for (int i = 0; i < 5; i++)
			Near(new Vector3(Point("SpawnTop" + (i + 1)).x, 0f, Point("AppearPoint").z), riders[i].transform.position, 0.01f);
	}

	[Fact]
	public void EachMoverTakesItsEnemyToItsAppearPointAndOutThroughItsDisappearPoint()
	{
		StartRun();
		WithoutShip();
		SpawnEnemyMgr mgr = SpawnEnemyMgr.Get;
		// With the manager disabled, no timed row adds enemies that would disturb the per-kind
		// checks.
		mgr.enabled = false;

		// Each row holds the prefab number, spawn pattern, squadron, move type and disappear type,
		// read back below by index.
		object[][] kinds =
		{
			new object[] { 201, SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP, SQUADRON_TYPE.SQUADRON_TYPE_SHAPEV, MOVE_TYPE.MOVE_TYPE_BEELINE, DISAPPEAR_TYPE.DISAPPEAR_TYPE_ATTACK },
			new object[] { 204, SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP, SQUADRON_TYPE.SQUADRON_TYPE_DIAMOND, MOVE_TYPE.MOVE_TYPE_BEZIER, DISAPPEAR_TYPE.DISAPPEAR_TYPE_EXIT },
			new object[] { 101, SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP, SQUADRON_TYPE.SQUADRON_TYPE_BROKENPLANE, MOVE_TYPE.MOVE_TYPE_NONE, DISAPPEAR_TYPE.DISAPPEAR_TYPE_NONE },
			new object[] { 301, SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_LEFT, SQUADRON_TYPE.SQUADRON_TYPE_HORIZONTAL, MOVE_TYPE.MOVE_TYPE_BEELINE, DISAPPEAR_TYPE.DISAPPEAR_TYPE_ATTACK },
			new object[] { 202, SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_LEFT, SQUADRON_TYPE.SQUADRON_TYPE_RDIAGONAL, MOVE_TYPE.MOVE_TYPE_BEELINE, DISAPPEAR_TYPE.DISAPPEAR_TYPE_EXIT },
			new object[] { 302, SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_RIGHT, SQUADRON_TYPE.SQUADRON_TYPE_SHAPEW, MOVE_TYPE.MOVE_TYPE_BEZIER, DISAPPEAR_TYPE.DISAPPEAR_TYPE_ATTACK },
			new object[] { 203, SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_RIGHT, SQUADRON_TYPE.SQUADRON_TYPE_LDIAGONAL, MOVE_TYPE.MOVE_TYPE_BEZIER, DISAPPEAR_TYPE.DISAPPEAR_TYPE_EXIT },
			new object[] { 901, SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_DRON, SQUADRON_TYPE.SQUADRON_TYPE_DRON, MOVE_TYPE.MOVE_TYPE_BEZIER, DISAPPEAR_TYPE.DISAPPEAR_TYPE_NONE },
			new object[] { 501, SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_BEAMCHASER, SQUADRON_TYPE.SQUADRON_TYPE_BEAMCHASER, MOVE_TYPE.MOVE_TYPE_BEELINE, DISAPPEAR_TYPE.DISAPPEAR_TYPE_EXIT },
			new object[] { 1301, SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_ESCORT_B, SQUADRON_TYPE.SQUADRON_TYPE_ESCORT_B, MOVE_TYPE.MOVE_TYPE_NONE, DISAPPEAR_TYPE.DISAPPEAR_TYPE_NONE },
		};
		foreach (object[] kind in kinds)
		{
			SPAWNPOSITION_PATTERN pattern = (SPAWNPOSITION_PATTERN)kind[1];
			SQUADRON_TYPE squadron = (SQUADRON_TYPE)kind[2];
			DISAPPEAR_TYPE disappear = (DISAPPEAR_TYPE)kind[4];
			// The same member index 1 goes to the spawn lookup, the exit computation and Spawn, so
			// all three refer to one slot of the squadron.
			Vector3 spawn = mgr.SpawnTable.GetSpawnLocation(pattern, squadron, 1);
			Vector3 exit = mgr.SetDisAppearPosition(pattern, disappear, squadron, spawn, 1, Vector3.zero);
			GameObject enemy = mgr.Spawn((int)kind[0], spawn, 1, squadron, pattern, (MOVE_TYPE)kind[3], disappear, exit, mgr.SetBezierPosition(pattern));
			EnemyBaseBehavior behaviour = enemy.GetComponent<EnemyBaseBehavior>();
			Vector3 appear = behaviour.GetAppearPosition();
			// Spawn must store the computed exit unchanged.
			Assert.Equal(exit, behaviour.GetDisappearPosition());

			bool appeared = false, left = false;
			// The loop stops after 300 frames or as soon as the enemy is destroyed, because
			// Unity's overloaded == makes a destroyed object equal null.
			for (int frame = 0; frame < 300 && enemy != null; frame++)
			{
				appeared |= (enemy.transform.position - appear).magnitude < 1f;
				// Reaching the exit counts only after the appear point was reached, so the order
				// appear then leave is enforced. The exit radius of 15 is much looser than the
				// 1-unit radius used for the appear point.
				left |= appeared && (enemy.transform.position - exit).magnitude < 15f;
				EngineDriver.Step();
			}
			string name = kind[0] + " " + pattern + " " + kind[3];
			Assert.True(appeared, name + " never at its appear point");
			Assert.True(left, name + " never at its disappear point");
			// This fails if the enemy is still alive after 300 frames.
			Assert.True(enemy == null, name + " not despawned");
		}
	}

	[Fact]
	public void TheWavesWaitWhileThePlayerIsDeadAndWhileABossIsUp()
	{
		StartRun();
		WithoutShip();
		GameInfo game = Global.PlayerInfo.GameInfo;

		game.OnPlayerDied();
		EngineDriver.Run(3f);
		// Row 1 is due 1 s into the run, so finding no enemies after these 3 s shows the row timer
		// was held while the player was dead.
		Assert.Empty(Enemies());
		game.OnPlayerPlay();
		// The extra 1.1 s covers row 1's 1 s delay, counted only from OnPlayerPlay.
		EngineDriver.Run(1.1f);
		Assert.Equal(5, Enemies().Count);

		BossSpawner spawner = GameObject.Find("BossSpawner").GetComponent<BossSpawner>();
		spawner.AppearBoss(1);
		Assert.True(spawner.Appeared);
		EngineDriver.Run(10f);
		// Ten seconds with the boss up spawn nothing.
		Assert.Empty(Enemies());

		// Destroy takes effect at the end of the frame, and the 3.1 s run that follows lets the
		// next row come in.
		Object.Destroy(GameObject.Find("Boss(Clone)"));
		EngineDriver.Run(3.1f);
		Assert.Equal(5, Enemies().Count);
		// The row after the boss is made of prefab 202.
		Assert.Equal(202, Enemies()[0].GetEnemyPrefabNum());
	}

	[Fact]
	public void AnAimedShotHitsThePlayerAndCostsItHpAFrontShotFliesStraightDown()
	{
		StartRun();
		WithoutShip();
		SpawnEnemyMgr.Get.enabled = false;
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		// A bare Player-tagged object with HP 3 and a 40-unit box, off to the side of the rider's
		// straight path, so only an aimed shot can reach it.
		player.transform.position = new Vector3(100f, 0f, -300f);
		DamageInfo hp = player.AddComponent<DamageInfo>();
		hp.hp = 3;
		player.AddComponent<BoxCollider>().size = new Vector3(40f, 40f, 40f);

		Vector2[] bezier = new Vector2[2];
		GameObject rider = SpawnEnemyMgr.Get.Spawn(201, new Vector3(-200f, 0f, 300f), 0, SQUADRON_TYPE.SQUADRON_TYPE_HORIZONTAL, SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP,
			MOVE_TYPE.MOVE_TYPE_BEELINE, DISAPPEAR_TYPE.DISAPPEAR_TYPE_ATTACK, new Vector3(-200f, 0f, -540f), bezier);
		// One frame lets the new rider's Start run before EventFire is called.
		EngineDriver.Step();
		rider.GetComponent<EnemyBaseBehavior>().EventFire();
		GameObject shot = GameObject.FindWithTag("EnemyMissile");
		Assert.NotNull(shot);

		// The loop ends at the first HP change or after 90 frames.
		for (int frame = 0; frame < 90 && hp.CurrentHp == 3; frame++)
			EngineDriver.Step();
		Assert.Equal(2, hp.CurrentHp);
		// The missile is destroyed by its hit.
		Assert.True(shot == null);

		// Rider B's one shot (AttackCount 1) goes straight down, not at the player
		GameObject riderB = SpawnEnemyMgr.Get.Spawn(202, new Vector3(-200f, 0f, 300f), 0, SQUADRON_TYPE.SQUADRON_TYPE_HORIZONTAL, SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP,
			MOVE_TYPE.MOVE_TYPE_BEELINE, DISAPPEAR_TYPE.DISAPPEAR_TYPE_ATTACK, new Vector3(-200f, 0f, -540f), bezier);
		EngineDriver.Step();
		riderB.GetComponent<EnemyBaseBehavior>().EventFire();
		// A targetDir of (0, 0, -1) points straight down the field's z axis, whatever the player's
		// position.
		Assert.Equal(new Vector3(0f, 0f, -1f), GameObject.Find("EnemyMissileFixed(Clone)").GetComponent<EnemyMissileBehavior>().targetDir);
	}

	[Fact]
	public void BossSkillsSummonTheirEnemiesAndTheJumpGoesToRowThirtyPastTheBoss()
	{
		StartRun();
		WithoutShip();
		SpawnEnemyMgr mgr = SpawnEnemyMgr.Get;
		mgr.testBossSS = true;
		mgr.testBossSS2 = true;
		mgr.testBossSS3 = true;
		// The three test flags act on the manager's next frame, which summons each boss skill's
		// enemies at once.
		EngineDriver.Step();

		// Each enemy is mapped to its prefab number so the kinds can be counted.
		List<int> ids = Enemies().ConvertAll(e => e.GetEnemyPrefabNum());
		Assert.Single(ids.FindAll(id => id == SpawnEnemyBossSkill.GuardMachineID));
		Assert.Equal(5, ids.FindAll(id => id == SpawnEnemyBossSkill.RiderID).Count);
		Assert.Equal(3, ids.FindAll(id => id == SpawnEnemyBossSkill.ShorkMissileID).Count);

		mgr.JumpStage1();
		// JumpStage1 moves the row index straight to 30.
		Assert.Equal(30, mgr.CurrentSpawnIndex);
		// 125 s passes the 120 s mark of BossAppear's row 1.
		EngineDriver.Run(125f);
		// the boss of BossAppear's row 1 (at 120 s) was passed
		Assert.False(GameObject.Find("BossSpawner").GetComponent<BossSpawner>().Appeared);
	}

	// a kill drops zem pick-ups (lootCount of them, each at lootZemRate %), each of as many zems as its LootZem row draws; they
	// flow down, the ship flying through one takes its zems into the run's core, and the run's finish into the player's
	[Fact]
	public void AKillDropsItsZemsTheShipTakesThemAndTheFinishAddsThemToTheCore()
	{
		StartRun();
		EngineDriver.Step();
		SpawnEnemyMgr.Get.enabled = false;
		GameObject ship = GameObject.FindWithTag("Player");
		// The ship's bullets and sub-weapon are off, so only the blow below damages the rider.
		ship.GetComponent<PlayerBehavior>().bulletOn = false;
		ship.GetComponent<SubWeaponEquip>().enabled = false;
		int core = Global.PlayerInfo.Core;

		GameObject rider = SpawnEnemyMgr.Get.Spawn(201, new Vector3(0f, 0f, 300f), 0, SQUADRON_TYPE.SQUADRON_TYPE_HORIZONTAL, SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP,
			MOVE_TYPE.MOVE_TYPE_BEELINE, DISAPPEAR_TYPE.DISAPPEAR_TYPE_ATTACK, new Vector3(0f, 0f, -540f), new Vector2[2]);
		EngineDriver.Step();
		RewardInfo reward = rider.GetComponent<RewardInfo>();
		// Prefab 201 rolls loot exactly once.
		Assert.Equal(1, reward.lootCount);
		reward.lootZemRate = 100;
		// Forcing the drop rate and the LootZem row makes the kill yield the Zem3 pick-up looked
		// up below.
		QGameDataMgr.Get.FindLootZemData(reward.LootZemId).Zem = new int[] { 0, 0, 100, 0 };
		DamageInfo blow = new GameObject("Blow").AddComponent<DamageInfo>();
		blow.damage = 1000;
		// A 1000-damage blow through OnDamage kills the rider on this call.
		rider.GetComponent<DamageInfo>().OnDamage(blow);

		// The pick-up is found without stepping a frame, so the drop happens inside OnDamage.
		GameObject zem = GameObject.Find("Zem3(Clone)");
		float z = zem.transform.position.z;
		EngineDriver.Step();
		// A falling z means the pick-up flows down the field.
		Assert.True(zem.transform.position.z < z);
		ship.transform.position = zem.transform.position;
		EngineDriver.Step();
		// A taken pick-up is either destroyed or left inactive.
		Assert.True(zem == null || !zem.activeSelf);
		Assert.Equal(3, Global.PlayerInfo.GameInfo.TakeCore);

		GameObject.Find("ContinuePanel").GetComponent<ContinueGameDialog>().RequestFinish();
		// RequestFinish adds the run's TakeCore of 3 to the player's Core and stores the new total
		// as a string in PlayerPrefs.
		Assert.Equal(core + 3, Global.PlayerInfo.Core);
		Assert.Equal((core + 3).ToString(), PlayerPrefs.GetString("Core"));
	}
}
