using UnityEngine;

// The scenes and prefabs the scripts load, built in code as the Unity scenes would hold them
// (no scene files exist): only the objects the scripts look up or bind.
public static class Scenes
{
	public static void Register()
	{
	}
}
