// Stand-in for NGUI 2.x's UIWidget: the base of the labels, sprites and textures; it keeps its colour. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}
