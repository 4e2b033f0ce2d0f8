using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GamePlayerTests : GameTest
{
	// a run from the start button with the waves held: the current plane's ship
	GameObject StartQuietRun()
	{
		// the tap builds MainGameScene and this step starts its scripts, so the waves are switched
		// off only after that; the step after lets the ship come in before it is looked up
		StartRun();
		EngineDriver.Step();
		SpawnEnemyMgr.Get.enabled = false;
		EngineDriver.Step();
		return GameObject.FindWithTag("Player");
	}

	// a target on the play field: an enemy as the waves' prefabs hold it (tag, damage, reward, trigger box)
	static GameObject Enemy(float x, float z, int hp, int score)
	{
		GameObject go = new GameObject("Target");
		go.tag = "Enemy";
		go.transform.position = new Vector3(x, 0f, z);
		go.AddComponent<DamageInfo>().hp = hp;
		go.AddComponent<RewardInfo>().Score = score;
		go.AddComponent<EnemyBehavior>();
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(60f, 60f, 60f);
		return go;
	}

	static void GunsOff(GameObject ship)
	{
		ship.GetComponent<PlayerBehavior>().bulletOn = false;
		ship.GetComponent<SubWeaponEquip>().enabled = false;
	}

	// an enemy missile (the waves' own) on the ship
	static void MissileOn(GameObject ship)
	{
		GameObject missile = GameObject.Find("Preloader").GetComponent<Preloader>().Rider[0].GetComponent<EnemyBaseBehavior>().missileList[0];
		Global.PrefabMgr.Spawn(missile, ship.transform.position, Quaternion.identity);
		// one frame for the missile's hit to land before the caller reads the HP
		EngineDriver.Step();
	}

	static int Hp(GameObject go)
	{
		return go.GetComponent<DamageInfo>().CurrentHp;
	}

	[Fact]
	public void TheShipOfTheCurrentPlaneSpawnsAtItsPointAndFollowsTheTouchInsideTheBound()
	{
		GameObject ship = StartQuietRun();
		Assert.Equal(Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.PlaneType, ship.GetComponent<PlayerBehavior>().planeType);
		Assert.Equal(GameObject.Find("PlayerSpawnPos").transform.position, ship.transform.position);

		// the screen shows the field (640 x 960 around the origin): screen (420, 180) is the field's (100, -300)
		Input.SetTouch(new Vector2(420f, 180f));
		// a second for the ship to reach the touch: screen (420, 180) less the half field (320,
		// 480) is (100, -300)
		EngineDriver.Run(1f);
		Assert.Equal(new Vector3(100f, 0f, -300f), ship.transform.position);

		// a touch past the left edge: the ship stops at the bound
		Input.SetTouch(new Vector2(-500f, 480f));
		EngineDriver.Run(2f);
		// screen (-500, 480) is the field's (-820, 0), past the left bound at -320, so x stops
		// there and z is 0
		Assert.Equal(new Vector3(-320f, 0f, 0f), ship.transform.position);

		// lifted: the ship stays
		Input.SetTouch(null);
		EngineDriver.Run(0.5f);
		Assert.Equal(new Vector3(-320f, 0f, 0f), ship.transform.position);
	}

	[Fact]
	public void AnEnemyMissileCostsHpAShieldStopsItAndTheLastHitKillsTheShipAndPausesTheWaves()
	{
		StartRun();
		// the waves are left on here: the test checks that they pause when the ship is down
		EngineDriver.Run(0.1f);
		GameObject ship = GameObject.FindWithTag("Player");
		Assert.Equal(3, Hp(ship));

		MissileOn(ship);
		Assert.Equal(2, Hp(ship));
		Assert.True(GameObject.Find("ScreenEffect").activeSelf);

		// the hit's safety shield (HitSafetyTime 2000 ms) stops the next one
		MissileOn(ship);
		Assert.Equal(2, Hp(ship));
		// 2.1 s runs past the 2000 ms shield with a margin, so the next missile counts
		EngineDriver.Run(2.1f);
		MissileOn(ship);
		Assert.Equal(1, Hp(ship));

		EngineDriver.Run(2.1f);
		MissileOn(ship);
		Assert.Equal(0, Hp(ship));
		Assert.Equal(PlayerBehavior.PLAY_STATE.STATE_DEAD, ship.GetComponent<PlayerBehavior>().State);

		// no enemy comes in while the ship is down
		List<GameObject> before = new List<GameObject>(GameObject.FindGameObjectsWithTag("Enemy"));
		EngineDriver.Run(5f);
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
			Assert.Contains(enemy, before);
	}

	[Fact]
	public void AContinuedShipComesInShieldedFiringTheDeadOneLeavesSilentAndTheNextDeathOffersTheContinueAgain()
	{
		GameObject ship = StartQuietRun();
		// a blow of 3 takes all 3 HP at once
		DamageInfo blow = new GameObject("Blow").AddComponent<DamageInfo>();
		blow.damage = 3;
		ship.GetComponent<DamageInfo>().OnDamage(blow);

		// the dead ship's sub-weapon fires no more
		List<Object> fired = new List<Object>(Object.FindObjectsOfType(typeof(PlayerSubBullet)));
		EngineDriver.Run(1.5f);
		Assert.Empty(new List<Object>(Object.FindObjectsOfType(typeof(PlayerSubBullet))).FindAll(bullet => !fired.Contains(bullet)));

		GameObject.Find("PlayerControlMgr").SendMessage("ContinueGame");
		// three seconds for the continued ship to come in
		EngineDriver.Run(3f);
		GameObject next = GameObject.FindWithTag("Player");
		Assert.NotSame(ship, next);
		Assert.NotEmpty(new List<Object>(Object.FindObjectsOfType(typeof(PlayerSubBullet))).FindAll(bullet => !fired.Contains(bullet)));
		Assert.Equal(3, Hp(next));
		MissileOn(next);
		// still inside its shield on arrival, the missile costs nothing
		Assert.Equal(3, Hp(next));
		EngineDriver.Run(5f);
		// after five seconds the dead ship is destroyed; a destroyed object compares equal to null
		Assert.True(ship == null);

		// its death opens the continue again (no plane left: the crystal continue)
		// after the camera's shake (2.5 s) and the wait for a tag (1 s)
		next.GetComponent<DamageInfo>().OnDamage(blow);
		// 3 s is short of the 3.5 s (2.5 s shake, 1 s wait), so no panel yet; 4.5 s is past it
		EngineDriver.Run(3f);
		Assert.Null(GameObject.Find("newContinuePanel"));
		EngineDriver.Run(1.5f);
		Assert.NotNull(GameObject.Find("newContinuePanel"));
	}

	[Fact]
	public void AShotKillsAnEnemyForItsScoreAndAKill()
	{
		GameObject ship = StartQuietRun();
		ship.GetComponent<SubWeaponEquip>().enabled = false;
		GameObject target = Enemy(0f, 0f, 20, 150);
		EnemyColorBehavior color = target.AddComponent<EnemyColorBehavior>();
		color.childSkin = new GameObject("Skin");
		color.childSkin.AddComponent<MeshRenderer>().material = new Material((Shader)null);
		color.hitColor = Color.red;
		EngineDriver.Step();

		// waits for the first hit, however long the shot takes to arrive; 10 left from 20 means
		// the shot dealt 10
		while (Hp(target) == 20)
			EngineDriver.Step();
		Assert.Equal(10, Hp(target));
		// one more frame for the hit colour to show on the skin
		EngineDriver.Step();
		Assert.Equal(Color.red, color.childSkin.renderer.material.color);
		// the flash over, the skin shows the HP left: half, so green and blue at (55 + 100) / 255
		EngineDriver.Run(color.colorChangeTime + Time.Step);
		Color tint = color.childSkin.renderer.material.color;
		Assert.Equal(1f, tint.r);
		Assert.Equal(155f / 255f, tint.g, 4);
		Assert.Equal(155f / 255f, tint.b, 4);

		EngineDriver.Run(0.5f);
		// the dead target may be destroyed or only switched off
		Assert.True(target == null || !target.activeSelf);
		Assert.Equal(150, Global.PlayerInfo.GameInfo.Score);
		Assert.Equal(1, Global.PlayerInfo.GameInfo.ShootingDown);
	}

	[Fact]
	public void PhoenixsBeamRunsUpToTheTopOfTheFieldAndHitsOnItsWay()
	{
		Boot();
		// ship 6 of the inventory; the assert below checks that it is the ACE
		Global.PlayerInfo.GameInfo = new GameInfo(Global.PlayerInfo.Inventory.FindMainShip(6));
		Application.LoadLevel("MainGameScene");
		EngineDriver.Run(0.1f);
		SpawnEnemyMgr.Get.enabled = false;
		GameObject ship = GameObject.FindWithTag("Player");
		Assert.Equal(MAIN_PLANE_TYPE.ACE, ship.GetComponent<PlayerBehavior>().planeType);
		ship.GetComponent<SubWeaponEquip>().enabled = false;
		GameObject target = Enemy(0f, 200f, 20, 0);

		EngineDriver.Run(0.9f);
		BeamObject beam = (BeamObject)Object.FindObjectOfType(typeof(BeamObject));
		// the beam's head is within two steps' travel at 480 a second below the field's top at z
		// 480
		Assert.InRange(beam.transform.position.z, 480f - 2f * 480f * Time.Step, 480f);
		Assert.Equal(10, Hp(target));
	}

	[Fact]
	public void TheSubWeaponFiresItsRowsPatternOnItsCooldown()
	{
		GameObject ship = StartQuietRun();
		ship.GetComponent<PlayerBehavior>().bulletOn = false;

		// Sparrow's level-1 row: SideShot, every 50/100 s, a pair to the front left and front right
		QDataWeaponAddShot row = QGameDataMgr.Get.FindWeaponAddShotData(1001, 1);
		Assert.Equal("SideShot", row.ShotType);
		List<float> volleys = new List<float>();
		HashSet<PlayerSubBullet> seen = new HashSet<PlayerSubBullet>();
		// each frame's new sub bullets form a volley; three volleys give two intervals
		while (volleys.Count < 3)
		{
			EngineDriver.Step();
			List<PlayerSubBullet> fresh = new List<PlayerSubBullet>();
			foreach (PlayerSubBullet bullet in Object.FindObjectsOfType(typeof(PlayerSubBullet)))
			{
				if (seen.Add(bullet))
					fresh.Add(bullet);
			}
			if (fresh.Count == 0)
				continue;
			volleys.Add(Time.time);
			Assert.Equal(2, fresh.Count);
			// one bullet goes left, the other right, both mostly forward
			Assert.True(fresh[0].dir.x * fresh[1].dir.x < 0f && fresh[0].dir.z > 0.9f);
			Assert.Equal(row.ShotDamage, fresh[0].GetComponent<DamageInfo>().damage);
		}
		// the 0.5 s cooldown may fire up to one and a half frames late
		Assert.InRange(volleys[2] - volleys[1], 0.5f, 0.5f + 1.5f * Time.Step);
		Assert.InRange(volleys[1] - volleys[0], 0.5f, 0.5f + 1.5f * Time.Step);
	}

	[Fact]
	public void TheBombFillsFiresOnlyWhenFullAndDamagesEveryEnemyInReachOverItsTicksAndNotFromALostShip()
	{
		// the gauge holds as many points as the bomb items held
		PlayerPrefs.SetString("ItemBomb", "30");
		GameObject ship = StartQuietRun();
		PlayerBombInfo bomb = ship.GetComponent<PlayerBombInfo>();

		// the shots that hit fill the gauge (ChargeBP 2 a hit); not full, the button does nothing
		GameObject wall = Enemy(0f, 0f, 100000, 0);
		EngineDriver.Run(1f);
		// one second gives at least one hit (2 points) but not a full gauge
		Assert.InRange(bomb.Current, 2, bomb.maxBombPoint - 1);
		Tap("Button_Bomb");
		Assert.Null(Object.FindObjectOfType(typeof(PlayerBombBehavior)));
		Assert.Equal("BOMB " + bomb.Current + "/30", Text("Button_Bomb/Label_Gauge"));

		while (!bomb.IsFull)
			EngineDriver.Step();
		// guns off and the wall gone before the targets come in, so only the bomb damages them
		GunsOff(ship);
		Object.Destroy(wall);
		EngineDriver.Run(1f);
		GameObject[] targets = { Enemy(-300f, -460f, 1000, 0), Enemy(300f, 0f, 1000, 0), Enemy(0f, 460f, 1000, 0) };
		EngineDriver.Step();
		// two frames for the new targets to start before the bomb goes off
		EngineDriver.Step();

		Assert.True(UICamera.Tap(GameObject.Find("Button_Bomb")));
		Assert.Equal(0, bomb.Current);
		Assert.Equal(1, Global.PlayerInfo.GameInfo.UsedPlayerBomb);
		EngineDriver.Step();
		Vector3 at = ((PlayerBombExplosion)Object.FindObjectOfType(typeof(PlayerBombExplosion))).transform.position;
		Assert.True((at - ship.transform.position - new Vector3(0f, 0f, 400f)).magnitude < 0.01f, "the explosion at z " + at.z + ", the ship at z " + ship.transform.position.z);

		// BombPower 100 at once, then BombTicDamage 10 a tick, each half second of its 3 s; then it is gone
		EngineDriver.Run(3.5f);
		foreach (GameObject target in targets)
			Assert.Equal(1000 - 100 - 5 * 10, Hp(target));
		Assert.Null(Object.FindObjectOfType(typeof(PlayerBombBehavior)));

		// a lost ship fires none, its gauge kept
		bomb.ChargeFull();
		DamageInfo blow = new GameObject("Blow").AddComponent<DamageInfo>();
		blow.damage = 3;
		// the ship is lost after the gauge is refilled, so the tap finds a full gauge on a dead
		// ship
		ship.GetComponent<DamageInfo>().OnDamage(blow);
		Assert.True(UICamera.Tap(GameObject.Find("Button_Bomb")));
		EngineDriver.Step();
		Assert.Null(Object.FindObjectOfType(typeof(PlayerBombBehavior)));
		Assert.True(bomb.IsFull);
	}
}
