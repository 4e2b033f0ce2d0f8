using UnityEngine;

// TutorialGameScene: MainGameScene's play field and parts, the missions' runner and spawner, the coins of the first
// mission ("GameCoinGroup"), the tip that slides in (TutorialShowTooltipScript) and the help box (CommonMessageBox).
public static partial class Scenes
{
	static partial void RegisterTutorial()
	{
		EngineDriver.RegisterScene("TutorialGameScene", BuildTutorial);
	}

	static void BuildTutorial()
	{
		GameObject world = BuildPlayField();
		GameObject ui = BuildGameUI();
		BuildGameParts(world, ui);

		GameObject runner = Child(world, "TutorialMgr");
		runner.AddComponent<TutorialMgr>();
		runner.AddComponent<SpawnTutorialMgr>();

		// the coins to fly through, straight ahead of the ship's start
		GameObject coins = Child(world, "GameCoinGroup");
		for (int i = 0; i < 3; i++)
			Coin(coins, "Coin" + (i + 1)).transform.localPosition = new Vector3(0f, 0f, -150f + 150f * i);

		// the power-up that the enemies of the item mission (Tutorial3Appear's riders, 202) drop
		Preloader preloader = world.transform.Find("Preloader").GetComponent<Preloader>();
		preloader.PowerUp = Prefab(() => Coin(null, "PowerUp"));
		preloader.PowerUp.GetComponent<ItemBehavior>().speed = 100f;
		preloader.Rider[1].AddComponent<ItemDropBehavior>().item = preloader.PowerUp;

		// the tip slides in from the left edge of the screen
		GameObject anchor = Child(ui, "Anchor_Left");
		anchor.transform.localPosition = new Vector3(-360f, 0f, 0f);
		GameObject tooltip = Child(anchor, "TutorialTooltip");
		tooltip.transform.localPosition = new Vector3(-720f, -486f, 0f);
		tooltip.AddComponent<TutorialShowTooltipScript>();
		Label(tooltip, "Label_Text", "");

		BuildMessageBox(Child(ui, "CommonPanel"));
	}

	// a pick-up the ship takes by touching it
	static GameObject Coin(GameObject parent, string name)
	{
		GameObject go = Child(parent, name);
		go.AddComponent<ItemBehavior>();
		Trigger(go, 40f);
		return go;
	}
}
