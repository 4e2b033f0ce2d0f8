using UnityEngine;

// MainGameScene's player: "PlayerControlMgr" with one ship prefab per plane type of PlaneAbility (tag "Player": the ship,
// its damage and presentation, the bomb gauge, the sub-weapon with its bullet of the plane's WeaponAddShot pattern, the main
// shot, a trigger box, "BusterFx", its shadow, the guns), "PlayerSpawnPos", the player's particles and animations in the Preloader,
// the hit's ScreenEffect and the bomb button with its gauge.
public static partial class Scenes
{
	static partial void BuildGamePlayer(GameObject world, GameObject ui, Preloader preloader)
	{
		preloader.PlayerHitParticle = Prefab(() => Particle("PlayerHitParticle"));
		preloader.PlayerDestructParticle = Prefab(() => Particle("PlayerDestructParticle"));
		preloader.drillHitEffect = Prefab(() => Particle("DrillHitEffect"));
		preloader.PlayerWaitTagEffectParticle = Prefab(() => Particle("PlayerWaitTagEffect"));
		preloader.PlayerDestroyEffectParticle = Prefab(() => Particle("PlayerDestroyEffect"));
		preloader.PlayerAppearanceAnimation = Prefab(() => RiderAnimation("Rider@Appearance"));
		preloader.PlayerDamagedAnimation = Prefab(() => RiderAnimation("Rider@Damaged"));

		GameObject missile = Prefab(() => PlayerShot("PlayerMissile", typeof(MissileBullet)));
		GameObject beam = Prefab(() => PlayerShot("PlayerBeam", typeof(BeamObject)));
		beam.GetComponent<BeamObject>().targetMaterial = new Material((Shader)null);
		beam.GetComponent<BeamObject>().speed = 2f;

		PlayerControlMgr mgr = Child(world, "PlayerControlMgr").AddComponent<PlayerControlMgr>();
		mgr.playerPrefabList = new System.Collections.Generic.List<GameObject>();
		foreach (QDataPlaneAbility plane in QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.ePlaneAbility).Values)
		{
			// Phoenix (ACE) fires a beam, the others missiles
			bool isBeam = plane.PlaneType == MAIN_PLANE_TYPE.ACE;
			mgr.playerPrefabList.Add(Prefab(() => Ship(plane, isBeam ? beam : missile, isBeam ? 1f : 0.2f)));
		}
		Point(world, "PlayerSpawnPos", 0f, -380f);

		Sprite(ui, "ScreenEffect", "hit_flash").gameObject.AddComponent<ScreenEffect>();

		GameObject bomb = Tappable(ui, "Button_Bomb");
		BombButtonHandler handler = bomb.AddComponent<BombButtonHandler>();
		handler.gaugeLabel = Label(bomb, "Label_Gauge", "");
		handler.bombPrefab = Prefab(() =>
		{
			GameObject go = new GameObject("PlayerBomb");
			go.AddComponent<PlayerBombBehavior>();
			GameObject explosion = Child(go, "Explosion");
			explosion.AddComponent<PlayerBombExplosion>().offset = new Vector3(0f, 0f, 400f);
			explosion.AddComponent<DamageInfo>();
			explosion.AddComponent<InstantBombDamage>();
			Trigger(explosion, 1f).size = new Vector3(640f, 100f, 960f);
			return go;
		});
	}

	// the ship of that plane: flight and main shot, damage, presentation, bomb gauge, sub-weapon; its guns in front
	static GameObject Ship(QDataPlaneAbility plane, GameObject shot, float fireInterval)
	{
		GameObject go = new GameObject("Player_" + plane.PlaneType);
		go.tag = "Player";
		PlayerBehavior ship = go.AddComponent<PlayerBehavior>();
		ship.planeType = plane.PlaneType;
		ship.bullet = shot;
		ship.fireInterval = fireInterval;
		ship.gunPos = Child(go, "GunPos").transform;
		ship.gunPos.localPosition = new Vector3(0f, 0f, 30f);
		go.AddComponent<DamageInfo>().hp = 3;
		go.AddComponent<PlayerDamageHandler>();
		go.AddComponent<PlayerDirection>();
		go.AddComponent<PlayerBombInfo>();
		Trigger(go, 40f);
		Child(go, "BusterFx");
		GameObject shadow = Child(go, "Shadow");
		shadow.transform.localPosition = new Vector3(20f, -40f, -20f);
		shadow.AddComponent<PlayerShadow>();
		Child(go, "RiskArea").AddComponent<RiskArea>();

		SubWeaponEquip sub = go.AddComponent<SubWeaponEquip>();
		sub.SubGunPos = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			sub.SubGunPos[i] = Child(go, "SubGunPos" + (i + 1)).transform;
			sub.SubGunPos[i].localPosition = new Vector3((i % 2 == 0 ? -1f : 1f) * (20f + 20f * (i / 2)), 0f, 10f - 10f * (i / 2));
		}
		QDataWeaponAddShot row = QGameDataMgr.Get.FindWeaponAddShotData(plane.PlaneID, 1);
		sub.Bullet = Prefab(() => SubBullet("SubBullet_" + plane.PlaneType, row.ShotType, row.ShotCount));
		return go;
	}

	// a shot of the player's (tag "Missile"): its flight, the damage it gives, its trigger
	static GameObject PlayerShot(string name, System.Type behaviour)
	{
		GameObject go = new GameObject(name);
		go.tag = "Missile";
		MissileBullet missile = go.AddComponent(behaviour) as MissileBullet;
		if (missile != null)
		{
			missile.m_speed = 900f;
			missile.friendTags = new System.Collections.Generic.List<string> { "Player", "Missile", "EnemyMissile", "Untagged" };
		}
		go.AddComponent<DamageInfo>().damage = 10;
		Trigger(go, 10f);
		return go;
	}

	// the sub-weapon's bullet: its pattern (ShotType) and count from the plane's row, its sprite, the looks of its levels
	static GameObject SubBullet(string name, string shotType, int count)
	{
		GameObject go = PlayerShot(name, typeof(PlayerSubBullet));
		PlayerSubBullet bullet = go.GetComponent<PlayerSubBullet>();
		bullet.ShotType = shotType;
		bullet.ShotBulletCount = count;
		bullet.BulletVisual = new GameObject[4];
		for (int i = 0; i < 4; i++)
			bullet.BulletVisual[i] = Prefab(() => new GameObject(name + "_Visual" + (i + 1)));
		Child(go, "Sprite").AddComponent<tk2dSprite>();
		return go;
	}

	// the ship's appearance or damage animation (the ship is put under it while it plays)
	static GameObject RiderAnimation(string name)
	{
		GameObject go = new GameObject(name);
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		go.AddComponent<Animation>().clip = clip;
		return go;
	}
}
