using UnityEngine;

// MainGameScene: the play field (XZ plane, the world bound 640 x 960 around the origin), its cameras, the "Prefabs" pool,
// the Preloader and the in-game UI root. Each in-game part places its own objects through its hook.
public static partial class Scenes
{
	static partial void RegisterGame()
	{
		EngineDriver.RegisterScene("MainGameScene", BuildGame);
	}

	static void BuildGame()
	{
		// The play field comes first because BuildGameParts looks up its Preloader child by name.
		GameObject world = BuildPlayField();
		BuildGameParts(world, BuildGameUI());
	}

	// the objects every in-game scene holds; the world's root
	static GameObject BuildPlayField()
	{
		GameObject world = new GameObject("World");
		world.AddComponent<WorldBound>();
		Child(world, "Main Camera").AddComponent<Camera>();
		Child(world, "BgCamera").AddComponent<Camera>();
		Child(world, "Prefabs").AddComponent<SpawnPool>();
		Child(world, "Preloader").AddComponent<Preloader>();
		return world;
	}

	static GameObject BuildGameUI()
	{
		GameObject ui = new GameObject("UI Root (2D)");
		GameObject camera = Child(ui, "Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<UICamera>();
		return ui;
	}

	static void BuildGameParts(GameObject world, GameObject ui)
	{
		// This lookup needs the child named "Preloader" made in BuildPlayField. Renaming either
		// one breaks it, and Find then gives null.
		Preloader preloader = world.transform.Find("Preloader").GetComponent<Preloader>();
		BuildGameEnemies(world, preloader);
		BuildGamePlayer(world, ui, preloader);
		BuildGameContinue(ui);
		BuildGameScenery(world);
	}

	// the waves: SpawnEnemyMgr with its points, the BossSpawner, the enemy prefabs
	static partial void BuildGameEnemies(GameObject world, Preloader preloader);
	// the player's ship: PlayerControlMgr, "PlayerSpawnPos", the ship prefabs, the bomb button, the screen effect
	static partial void BuildGamePlayer(GameObject world, GameObject ui, Preloader preloader);
	// the continue dialogs, the shop, the loading view, the high-score and result windows
	static partial void BuildGameContinue(GameObject ui);
	// the scrolling background
	static partial void BuildGameScenery(GameObject world);
}
