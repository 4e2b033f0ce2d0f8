/*
 * Builds the shared hit and destruct particles and the two enemy missiles first, because every
 * missile and enemy prefab below takes them as arguments. Point, Trigger, Particle, Missile and
 * Enemy are the building blocks. RocketRider, GuardMachine, ShieldRider and ShorkMissile start
 * from Enemy and change one or two things, while Boss is put together without it. Results go into
 * the Preloader's arrays and fields and into SpawnEnemyMgr's object fields.
 */
using System.Collections.Generic;
using UnityEngine;

// MainGameScene's enemies: SpawnEnemyMgr with its named points around the world bound (x -320..320, z -480..480), the
// enemy prefabs it and the Preloader spawn (blank placeholders: behaviour, info, reward, damage, a trigger box, tag
// "Enemy", the gun, the missiles), the zems they drop, the "BossSpawner" with its two positions and the boss placeholder.
public static partial class Scenes
{
	static partial void BuildGameEnemies(GameObject world, Preloader preloader)
	{
		GameObject hit = Prefab(() => Particle("HitParticle"));
		GameObject destruct = Prefab(() => Particle("DestructParticle"));
		GameObject aimed = Prefab(() => Missile("EnemyMissile", typeof(EnemyMissileBehavior), hit));
		GameObject straight = Prefab(() => Missile("EnemyMissileFixed", typeof(EnemyMissileBehavior), hit));
		// Only the fixed missile sets aimed to false. The other keeps the component's default.
		straight.GetComponent<EnemyMissileBehavior>().aimed = false;
		// Most enemies get this same array, so they share both missile prefabs.
		GameObject[] shots = { aimed, straight };

		GameObject go = Child(world, "SpawnEnemyMgr");
		SpawnEnemyMgr mgr = go.AddComponent<SpawnEnemyMgr>();
		mgr.SweepMgr = new EnemySweep();
		Point(go, "AppearPoint", 0f, 200f);
		Point(go, "AppearPointOnBoss", 0f, 300f);
		Point(go, "BezierMax", 280f, 400f);
		Point(go, "BezierMin", -280f, -200f);
		Point(go, "BezierCenter", 0f, 100f);
		// With i from 0 to 4, x = -240 + 120i gives -240, -120, 0, 120, 240, all at z 540, which
		// is past the top bound of 480.
		for (int i = 0; i < 5; i++)
			Point(go, "SpawnTop" + (i + 1), -240f + 120f * i, 540f);
		for (int i = 0; i < 4; i++)
		{
			// SpawnLeft and SpawnRight sit at x -380 and 380, outside the ±320 bound, at z 400,
			// 300, 200 and 100.
			Point(go, "SpawnLeft" + (i + 1), -380f, 400f - 100f * i);
			Point(go, "SpawnRight" + (i + 1), 380f, 400f - 100f * i);
		}
		// the exits, a ring round the field: the left edge downwards (01-07), the bottom rightwards (08-16),
		// the right edge upwards (17-23), the top leftwards (24-32)
		for (int i = 0; i < 7; i++)
		{
			// The {0:00} format pads to two digits, so i = 0 gives "DisappearPos01" at (-380,
			// 360), and i = 6 gives "DisappearPos07" at (-380, -360). The 7 side points plus 9
			// bottom and 9 top points make 32 in all.
			Point(go, string.Format("DisappearPos{0:00}", i + 1), -380f, 360f - 120f * i);
			Point(go, string.Format("DisappearPos{0:00}", i + 17), 380f, -360f + 120f * i);
		}
		for (int i = 0; i < 9; i++)
		{
			// The bottom row runs from x -320 to 320 in steps of 80, at z -540. The top row
			// mirrors it from 320 to -320, at z 540.
			Point(go, string.Format("DisappearPos{0:00}", i + 8), -320f + 80f * i, -540f);
			Point(go, string.Format("DisappearPos{0:00}", i + 24), 320f - 80f * i, 540f);
		}

		preloader.floating = new GameObject[3];
		for (int i = 0; i < 3; i++)
			preloader.floating[i] = Prefab(() => Enemy("Floating0" + (i + 1), typeof(RiderBehavior), destruct, shots));
		preloader.Rider = new GameObject[6];
		preloader.RocketRider = new GameObject[6];
		// A single rocket prefab is shared by all six RocketRiders.
		GameObject rocket = Prefab(() => Missile("RocketMissile", typeof(EnemyMissileBehavior), hit));
		for (int i = 0; i < 6; i++)
		{
			preloader.Rider[i] = Prefab(() => Enemy("Rider0" + (i + 1), typeof(RiderBehavior), destruct, shots));
			preloader.RocketRider[i] = Prefab(() => RocketRider("RocketRider0" + (i + 1), destruct, rocket));
		}
		preloader.ProtectShield = Prefab(() => new GameObject("ProtectShield"));
		// the zems a kill drops, 1 to 4 a pick-up
		GameObject[] zems = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			zems[i] = Prefab(() => Coin(null, "Zem" + (i + 1)));
			// The zem value is i + 1, so Zem1 carries 1 and Zem4 carries 4. All four move at speed
			// 100.
			zems[i].GetComponent<ItemBehavior>().speed = 100f;
			zems[i].GetComponent<ItemBehavior>().zem = i + 1;
		}
		preloader.Zem1 = zems[0];
		preloader.Zem2 = zems[1];
		preloader.Zem3 = zems[2];
		preloader.Zem4 = zems[3];

		// This reuses the first Floating prefab rather than building a new enemy.
		mgr.BrokenPlaneObject = preloader.floating[0];
		mgr.GuardMachineObject = Prefab(() => GuardMachine(destruct, shots));
		mgr.BeamChaserObject = Prefab(() => Enemy("BeamChaser", typeof(RiderBehavior), destruct, shots));
		mgr.ShorkMissileObject = Prefab(() => ShorkMissile("ShorkMissile", destruct));
		mgr.BonusMissileObject = Prefab(() => ShorkMissile("BonusMissile", destruct));
		mgr.PowerUpRiderObject = Prefab(() => ShieldRider(destruct, shots));
		mgr.DronObject = Prefab(() => Enemy("Dron", typeof(RiderBehavior), destruct, shots));
		GameObject turtleShot = Prefab(() => Missile("TurtleMissile", typeof(TurtleMissileBehavior), hit));
		// Turtle and SupplyShip each get a one-element missile list, holding their own missile
		// type.
		mgr.TurtleObject = Prefab(() => Enemy("Turtle", typeof(TurtleBehavior), destruct, turtleShot));
		GameObject supplyShot = Prefab(() => Missile("SupplyShipMissile", typeof(SupplyShipMissileBehavior), hit));
		mgr.SupplyShipObject = Prefab(() => Enemy("SupplyShip", typeof(SupplyShipBehavior), destruct, supplyShot));
		mgr.EscortAObject = Prefab(() => Enemy("EscortA", typeof(EscortABehavior), destruct, shots));
		mgr.EscortBObject = Prefab(() => Enemy("EscortB", typeof(EscortBBehavior), destruct, shots));

		GameObject bossSpawner = Child(world, "BossSpawner");
		bossSpawner.AddComponent<BossSpawner>().bossPrefab = Prefab(() => Boss(destruct));
		// The boss spawns at z 700, beyond the top spawn row at 540, and its appear point is at z
		// 250, inside the field.
		Point(bossSpawner, "Spawn Position", 0f, 700f);
		Point(bossSpawner, "Appear Position", 0f, 250f);
	}

	static void Point(GameObject parent, string name, float x, float z)
	{
		// Positions are local to the parent, and y is always 0, so every point lies on the x-z
		// plane.
		Child(parent, name).transform.localPosition = new Vector3(x, 0f, z);
	}

	static BoxCollider Trigger(GameObject go, float size)
	{
		// The box is a trigger of equal sides, so it reports overlaps instead of blocking. It is
		// returned so a caller can reshape it.
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(size, size, size);
		return box;
	}

	static GameObject Particle(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<ParticleSystem>();
		return go;
	}

	// an enemy's shot: its flight, the damage it gives, its trigger (tag "EnemyMissile")
	static GameObject Missile(string name, System.Type behaviour, GameObject hit)
	{
		GameObject go = new GameObject(name);
		go.tag = "EnemyMissile";
		((EnemyMissileBehavior)go.AddComponent(behaviour)).destructParticle = hit;
		go.AddComponent<DamageInfo>();
		// Shots get a 12-unit box, enemies 60 and the boss 200.
		Trigger(go, 12f);
		return go;
	}

	// an enemy: its behaviour with the gun in front (the enemies face -z) and its missiles, what it is, what it gives
	static GameObject Enemy(string name, System.Type behaviour, GameObject destruct, params GameObject[] missiles)
	{
		GameObject go = new GameObject(name);
		go.tag = "Enemy";
		// Likewise, the behaviour type must derive from EnemyBaseBehavior for this cast to work.
		EnemyBaseBehavior enemy = (EnemyBaseBehavior)go.AddComponent(behaviour);
		// When no missiles are passed, params gives an empty array, so missileList is an empty
		// list and not null.
		enemy.missileList = new List<GameObject>(missiles);
		GameObject gun = Child(go, "Gun");
		gun.transform.localPosition = new Vector3(0f, 0f, 30f);
		enemy.gunTransform = gun.transform;
		go.AddComponent<EnemyInfo>();
		go.AddComponent<RewardInfo>();
		go.AddComponent<DamageInfo>();
		// EnemyBehavior is added alongside the chosen behaviour type. It is the component that
		// holds the destruct particle.
		go.AddComponent<EnemyBehavior>().destructParticle = destruct;
		Trigger(go, 60f);
		return go;
	}

	static GameObject RocketRider(string name, GameObject destruct, GameObject rocket)
	{
		// No missiles are passed here, so missileList is empty, and the rocket is referenced only
		// through missileObject.
		GameObject go = Enemy(name, typeof(RoketRiderBehavior), destruct);
		go.GetComponent<EnemyBaseBehavior>().missileObject = rocket;
		// This child is created by name only and is kept in no field.
		Child(go, "Enemy_B_Missile");
		return go;
	}

	static GameObject GuardMachine(GameObject destruct, GameObject[] shots)
	{
		GameObject go = Enemy("GuardMachine", typeof(GuardMachineBehavior), destruct, shots);
		Child(go, "GuardMachine_cannon");
		return go;
	}

	static GameObject ShieldRider(GameObject destruct, GameObject[] shots)
	{
		GameObject go = Enemy("ShieldRider", typeof(RiderBehavior), destruct, shots);
		// Apart from this flag, ShieldRider is the same as the other RiderBehavior enemies.
		go.GetComponent<RiderBehavior>().isBuffShield = true;
		return go;
	}

	// the warning on its line, then the dive
	static GameObject ShorkMissile(string name, GameObject destruct)
	{
		GameObject go = Enemy(name, typeof(ShorkMissileBehavior), destruct);
		ShorkMissileBehavior missile = go.GetComponent<ShorkMissileBehavior>();
		// Each call builds its own DangerParticle prefab, so ShorkMissile and BonusMissile do not
		// share one.
		missile.DangerParticle = Prefab(() => Particle("DangerParticle"));
		// This sets the destruct particle on ShorkMissileBehavior too, separately from the one
		// Enemy put on EnemyBehavior.
		missile.destructParticle = destruct;
		return go;
	}

	static GameObject Boss(GameObject destruct)
	{
		// The boss is built without Enemy, so it has no behaviour type, gun, missile list or
		// EnemyInfo. It has only the reward, damage, EnemyBehavior and the large trigger.
		GameObject go = new GameObject("Boss");
		go.tag = "Enemy";
		go.AddComponent<RewardInfo>();
		go.AddComponent<DamageInfo>();
		go.AddComponent<EnemyBehavior>().destructParticle = destruct;
		Trigger(go, 200f);
		return go;
	}
}
