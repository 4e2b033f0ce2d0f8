using System.Collections.Generic;
using UnityEngine;

// MainGameScene's scenery: the scrolling background, a root object as the scene holds it, so that it
// builds its quads itself on Start. The art is missing: placeholder textures and materials of the sizes the code reads.
// The stage scripts need no object of their own: the BossSpawner runs them.
public static partial class Scenes
{
	static partial void BuildGameScenery(GameObject world)
	{
		BackgroundControllerExtend background = new GameObject("Background").AddComponent<BackgroundControllerExtend>();
		background.transform.position = new Vector3(0f, -100f, 0f);
		background.targetMaterial = new Material((Shader)null) { name = "Background" };
		// All three textures are 512 x 1024, the same as spriteSize.
		background.textures = new Texture[] { BgTexture("bg_01", 512, 1024), BgTexture("bg_02", 512, 1024), BgTexture("bg_03", 512, 1024) };
		background.spriteSize = new Vector2(512f, 1024f);
		background.bgAttachList = new List<GameObject> { Prefab(() => new GameObject("BgAttach")), null };
		// There is one flag for each entry of bgAttachList, in its order. Only the second entry,
		// the null one, is true.
		background.bgRandomOption = new List<bool> { false, true };
		background.m_materials = new Material[] { BgMaterial("thing_01", 64, 64), BgMaterial("thing_02", 128, 64) };
		background.m_materialsBall = new Material[] { BgMaterial("ball_01", 256, 256), BgMaterial("ball_02", 128, 128) };
	}

	static Texture BgTexture(string name, int width, int height)
	{
		return new Texture2D(width, height) { name = name };
	}

	static Material BgMaterial(string name, int width, int height)
	{
		// Each material carries a texture of its own name and size.
		return new Material((Shader)null) { name = name, mainTexture = BgTexture(name, width, height) };
	}
}
