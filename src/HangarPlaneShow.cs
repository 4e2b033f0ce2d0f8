/*
 * Shows the current main and sub plane icons on NGUI sprites, and the sub icon name goes to both
 * the left and right sprites. ToShowMyPlane reads Global.PlayerInfo and pushes each ship's
 * Detail.Icon_Resource through the setters. It turns the sub sprite components on or off depending
 * on whether a sub is set.
 */
using UnityEngine;

public class HangarPlaneShow : MonoBehaviour
{

	public UISprite MainPlaneTextureSprite;
	public UISprite SubPlaneTextureSpriteL;
	public UISprite SubPlaneTextureSpriteR;
	private string MainPlaneTextureName;
	private string SubPlaneTextureName;

	public string _MainPlaneTextureName
	{
		get{ 
			return MainPlaneTextureName;
		}
		// An equal value returns early without touching the sprite, and a null sprite reference
		// only stores the name.
		set{ 
			//UI갱신
			if (MainPlaneTextureName == value)
				return;

			MainPlaneTextureName = value;

			if (MainPlaneTextureSprite != null)
				MainPlaneTextureSprite.spriteName = MainPlaneTextureName;
		}
	}

	public string _SubPlaneTextureName
	{
		get{ 
			return SubPlaneTextureName;
		}
		set{ 
			//UI갱신
			if (SubPlaneTextureName == value) {
				return;
			}

			SubPlaneTextureName = value;

			if (SubPlaneTextureSpriteL != null) {
				SubPlaneTextureSpriteL.spriteName = SubPlaneTextureName;
			}
			if (SubPlaneTextureSpriteR != null) {
				SubPlaneTextureSpriteR.spriteName = SubPlaneTextureName;
			}

		}
	}

	public void ToShowMyPlane()
	{
		MainShipInfo myMainShip = Global.PlayerInfo.CurrentMainShip;

		if (myMainShip!=null)
			_MainPlaneTextureName = myMainShip.Detail.Icon_Resource;

		SubShipInfo mySubShip = Global.PlayerInfo.CurrentSub;

		if (mySubShip!=null) {
			SubPlaneTextureSpriteR.GetComponent<UISprite> ().enabled = true;
			SubPlaneTextureSpriteL.GetComponent<UISprite> ().enabled = true;
			_SubPlaneTextureName = mySubShip.Detail.Icon_Resource;
		} else
		{
			SubPlaneTextureSpriteR.GetComponent<UISprite> ().enabled = false;
			SubPlaneTextureSpriteL.GetComponent<UISprite> ().enabled = false;
		}

		// After the names and enabled flags are set, all three sprite GameObjects are made
		// inactive through NGUITools.
		NGUITools.SetActive (MainPlaneTextureSprite.gameObject, false);
		NGUITools.SetActive (SubPlaneTextureSpriteL.gameObject, false);
		NGUITools.SetActive (SubPlaneTextureSpriteR.gameObject, false);
	}
}
