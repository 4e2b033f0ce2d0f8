using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// The host example: starts the engine stand-in, keeps PlayerPrefs in PlayerPrefs.json (the working folder),
// loads LoginScene and reads the player's commands from standard input, one a line.
public static class Program
{
	public static int Main(string[] args)
	{
		// Scenes must be registered before LoadLevel names one of them, so the file and
		// registrations come first.
		EngineDriver.Reset();
		EngineDriver.UsePlayerPrefsFile("PlayerPrefs.json");
		Scenes.Register();
		Application.LoadLevel("LoginScene");
		// A second of engine time passes before the first screen is printed, so LoginScene's first
		// frames have run.
		EngineDriver.Run(1f);
		Show();

		string line;
		// The loop stops at the end of input or on quit, and the program always exits with 0.
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			try
			{
				if (!Run(words))
					break;
			}
			catch (FormatException)
			{
				Console.WriteLine("not a number in: " + line);
			}
		}
		return 0;
	}

	// one command; false to stop
	static bool Run(string[] words)
	{
		switch (words[0])
		{
		case "quit":
			return false;
		case "wait":
			if (words.Length < 2)
				return Usage("wait SECONDS");
			// With the invariant culture the decimal point is always '.', whatever the machine's
			// culture.
			EngineDriver.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "tap":
			if (words.Length < 2)
				return Usage("tap NAME");
			if (!UICamera.Tap(GameObject.Find(words[1])))
				Console.WriteLine("nothing to tap at " + words[1]);
			// Half an engine second after the touch lets what it started run before the screen is
			// printed.
			EngineDriver.Run(0.5f);
			break;
		case "drag":
			if (words.Length < 4)
				return Usage("drag NAME DX DY");
			Vector2 delta = new Vector2(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
			if (!UICamera.Drag(GameObject.Find(words[1]), delta))
				Console.WriteLine("nothing to drag at " + words[1]);
			EngineDriver.Run(0.5f);
			break;
		case "type":
			if (words.Length < 3)
				return Usage("type NAME TEXT");
			// The words are rejoined with single spaces, so runs of spaces collapse. A typed \b
			// becomes a backspace character.
			if (!UICamera.Type(GameObject.Find(words[1]), string.Join(" ", words, 2, words.Length - 2).Replace("\\b", "\b")))
				Console.WriteLine("nothing to type into at " + words[1]);
			// This advances one frame only, unlike the half second after a tap or drag.
			EngineDriver.Step();
			break;
		case "touch":
			// A bare touch lifts the finger.
			if (words.Length == 1)
				Input.SetTouch(null);
			else if (words.Length < 3)
				return Usage("touch X Z");
			else if (Global.WorldBound == null)
				Console.WriteLine("no play field to touch");
			else
				Input.SetTouch(FieldToScreen(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)));
			EngineDriver.Run(0.5f);
			break;
		case "show":
			break;
		// An unknown command prints no screen.
		default:
			Console.WriteLine("unknown command: " + words[0]);
			return true;
		}
		Show();
		return true;
	}

	// the screen shows the play field (the world bound): a point of the field (x, z) is that screen point
	static Vector2 FieldToScreen(float x, float z)
	{
		Bounds bound = Global.WorldBound.GetBound();
		// With the 640 x 960 bound around the origin, field (0, 0) is the screen's centre and
		// (-320, -480) its bottom-left corner.
		return new Vector2((x - bound.min.x) / bound.size.x * Screen.width, (z - bound.min.z) / bound.size.z * Screen.height);
	}

	static bool Usage(string usage)
	{
		Console.WriteLine("usage: " + usage);
		// Returns true, so a malformed command prints its usage and the host keeps reading.
		return true;
	}

	// the screen: every active label's (and GUIText's) path and text, every active sprite's name, every object a touch reaches as [button] (what lies on the screen: a panel
	// slid away to the side is off it; the play field's triggers are no buttons); in game the play (ShowPlay)
	static void Show()
	{
		Console.WriteLine("[" + Application.loadedLevelName + "]");
		foreach (GameObject root in RootObjects())
			ShowTree(root.transform, root.name);
		if (Application.loadedLevelName == "MainGameScene" || Application.loadedLevelName == "TutorialGameScene")
			ShowPlay();
		Console.WriteLine();
	}

	// in game: the player's ship (position, HP), each live enemy and enemy shot (name, position), the run's score and kills
	static void ShowPlay()
	{
		GameObject player = GameObject.FindWithTag("Player");
		if (player != null)
		{
			DamageInfo damage = player.GetComponent<DamageInfo>();
			Console.WriteLine("  player at " + Where(player) + (damage != null ? " HP " + damage.CurrentHp : ""));
		}
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
			Console.WriteLine("  enemy " + enemy.name + " at " + Where(enemy));
		foreach (GameObject shot in GameObject.FindGameObjectsWithTag("EnemyMissile"))
			Console.WriteLine("  shot " + shot.name + " at " + Where(shot));
		foreach (ItemBehavior item in UnityEngine.Object.FindObjectsOfType(typeof(ItemBehavior)))
			Console.WriteLine("  item " + item.name + " at " + Where(item.gameObject));
		// The score line appears only while a GameInfo exists.
		GameInfo game = Global.PlayerInfo.GameInfo;
		if (game != null)
			Console.WriteLine("  score " + game.Score + " kills " + game.ShootingDown);
	}

	// a position on the play field (x, z)
	static string Where(GameObject go)
	{
		Vector3 p = go.transform.position;
		return "(" + Mathf.RoundToInt(p.x) + ", " + Mathf.RoundToInt(p.z) + ")";
	}

	static List<GameObject> RootObjects()
	{
		List<GameObject> roots = new List<GameObject>();
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
		{
			if (t.parent == null)
				roots.Add(t.gameObject);
		}
		return roots;
	}

	static void ShowTree(Transform t, string path)
	{
		// An inactive object hides its whole subtree. An |x| of 1000 or more counts as slid off
		// the screen.
		if (!t.gameObject.activeInHierarchy || Mathf.Abs(t.position.x) >= 1000f)
			return;
		UILabel label = t.GetComponent<UILabel>();
		if (label != null && label.enabled && !string.IsNullOrWhiteSpace(label.text))
			Console.WriteLine("  " + path + ": " + label.text);
		Collider touch = t.GetComponent<Collider>();
		// A disabled collider shows as [button off] because UICamera's touch cannot reach it.
		if (touch != null && !touch.isTrigger)
			Console.WriteLine("  " + path + (touch.enabled ? " [button]" : " [button off]"));
		GUIText guiText = t.GetComponent<GUIText>();
		if (guiText != null && !string.IsNullOrWhiteSpace(guiText.text))
			Console.WriteLine("  " + path + ": " + guiText.text);
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite != null && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName))
			Console.WriteLine("  " + path + " <" + sprite.spriteName + ">");
		foreach (Transform child in t)
			ShowTree(child, path + "/" + child.name);
	}
}
