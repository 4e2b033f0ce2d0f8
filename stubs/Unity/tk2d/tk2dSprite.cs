// Stand-in for 2D Toolkit's tk2dSprite: shows the sprite spriteId of its collection; it keeps the id. Nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;
	public int spriteId;

	public int GetSpriteIdByName(string name)
	{
		return Collection == null ? 0 : Collection.GetSpriteIdByName(name);
	}
}
