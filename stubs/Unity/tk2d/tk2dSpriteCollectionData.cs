// Stand-in for 2D Toolkit's tk2dSpriteCollectionData: a sprite collection, here only the names of its sprites by id.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public string[] spriteNames = new string[0];

	// the id of the sprite of that name; 0 when there is none
	public int GetSpriteIdByName(string name)
	{
		int id = System.Array.IndexOf(spriteNames, name);
		return id < 0 ? 0 : id;
	}
}
