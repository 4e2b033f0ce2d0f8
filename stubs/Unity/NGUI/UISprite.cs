// Stand-in for NGUI 2.x's UISprite: keeps the name of the atlas sprite it shows. Nothing is drawn.
using UnityEngine;

public class UISprite : UIWidget
{
	public string spriteName = "";
}
