// Stand-in for NGUI 2.x's UITexture: a widget that shows a whole texture; it keeps the texture. Nothing is drawn.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
