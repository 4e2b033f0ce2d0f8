/*
 * Shows the player's current main ship and sub ship as 3D models, and switches the preview between
 * a front view and a top view. A checkbox sends OnActivate, which sets _ViewState; that setter
 * plays matching rotation clips on the ship holders and stands, and a camera clip on MainCamera.
 * UpdatePlane clears each holder and instantiates a prefab picked from MainPlaneList or
 * SubPlanesList by ship type. The main ship goes under one holder, and the sub ship is cloned
 * under both the left and right holders. The types recorded in Start decide whether a touch sound
 * plays when the type changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class Plane3D : MonoBehaviour {

    public enum CameraViewState { 
        eTop,
        eFront
    }

	public List<GameObject> MainPlaneList;
	public List<GameObject> SubPlanesList;

	public GameObject MainPlaneObject;
	public GameObject SubPlaneObject_L;
	public GameObject SubPlaneObject_R;
	
	/// <summary>
	/// These hold the last shown types. UpdateMainPlane and UpdateSubPlane compare against them
	/// before overwriting, so the touch sound plays only when the equipped type differs.
	/// </summary>
	MAIN_PLANE_TYPE MainPlaneType = MAIN_PLANE_TYPE.SMALL;
	SUB_TYPE SubPlaneType = SUB_TYPE.None;

	CameraViewState ViewState = CameraViewState.eFront;
	public CameraViewState _ViewState
	{
		get { return ViewState; }
		set {
			// Returning on an unchanged state keeps a repeated checkbox message from restarting
			// the view animations.
			if (ViewState == value)
				return;
		
			ViewState = value;
			PlayAnimation();
		}
	}

	public GameObject MainPlane_Stand;
	public GameObject SubPlane_Stand_L;
	public GameObject SubPlane_Stand_R;

	public Camera MainCamera;

	// Use this for initialization
	void Start () {
		MainShipInfo	Main = Global.PlayerInfo.CurrentMainShip;
		if (Main != null)
			MainPlaneType = Main.Detail.PlaneType;

		SubShipInfo		Sub = Global.PlayerInfo.CurrentSub;
		if (Sub != null)
			SubPlaneType = Sub.Detail.SubType;
	}

	bool IsShot = false;
	private void SetPlaneShot(bool isShot)
	{
		IsShot = isShot;
	}

	void OnActivate(GameObject target)
	{
		UICheckbox uiCheckbox = target.GetComponent<UICheckbox>();
		// When checked, the view goes to the top and the checkbox label shows the plane-view text.
		// When unchecked, the view returns to the front and the label shows the fight-view text.
		if (uiCheckbox.isChecked)
		{
			_ViewState = CameraViewState.eTop;
			target.GetComponentInChildren<UILabel>().text = QGameDataMgr.Get.FindUIText(eUIText.MSG_PlaneView).Context;
		}
		else
		{
			_ViewState = CameraViewState.eFront;
			target.GetComponentInChildren<UILabel>().text = QGameDataMgr.Get.FindUIText(eUIText.MSG_FightView).Context;
		}
	}

	private void PlayAnimation()
	{
		string 	planeAnimText  = string.Empty;
		string 	cameraAnimText = string.Empty;

		switch (ViewState)
		{
		case CameraViewState.eFront:
			planeAnimText = "Preview_Rotation180to0";
			cameraAnimText = "Preview_Camera_Down";
			break;
		case CameraViewState.eTop:
			planeAnimText = "Preview_Rotation0to180";
			cameraAnimText = "Preview_Camera_Up";
			break;
		}

		if (!string.Equals(planeAnimText, string.Empty))
		{
			ObjectAnimPlay(MainPlaneObject, planeAnimText);
			ObjectAnimPlay(SubPlaneObject_L, planeAnimText);
			ObjectAnimPlay(SubPlaneObject_R, planeAnimText);
			ObjectAnimPlay(MainPlane_Stand, planeAnimText);
			ObjectAnimPlay(SubPlane_Stand_L, planeAnimText);
			ObjectAnimPlay(SubPlane_Stand_R, planeAnimText);
		}

		if (!string.Equals(cameraAnimText, string.Empty))
		{
			ObjectAnimPlay(MainCamera.gameObject, cameraAnimText);
		}
	}

	private void ObjectAnimPlay(GameObject target, string animName)
	{
		Animation animation = target.GetComponent<Animation>();
		// Targets without an Animation component are skipped, so a holder or camera that lacks one
		// simply stays still.
		if (animation)
		{
			animation.Play(animName);
		}
	}

	public void PlaneAnim(HangarUIManager.UI_PLANETYPE viewType)
	{
	}
	
	public void UpdatePlane()
	{
		// Old children are removed before new models are added, so repeated calls never stack
		// models inside a holder.
		RemoveShipChild(MainPlaneObject);
		UpdateMainPlane();

		RemoveShipChild(SubPlaneObject_L);
		RemoveShipChild(SubPlaneObject_R);
		UpdateSubPlane();
	}

	private void UpdateMainPlane()
	{
		MainShipInfo ShipInfo = Global.PlayerInfo.CurrentMainShip;
		if (ShipInfo == null)
			return;

		// This comparison must run before MainPlaneType is overwritten below, or a change could
		// not be detected.
		if (ShipInfo.Detail.PlaneType != MainPlaneType)
            QSoundMgr.Get.Play("Sound/Sound/ViewTouch_Obj", false);

		MainPlaneType = ShipInfo.Detail.PlaneType;

        GameObject MainShipPrefab = GetMainShipPrefab(ShipInfo.Detail.PlaneType);
		if (null == MainShipPrefab) 
			return;

        GameObject obj = GameObject.Instantiate(MainShipPrefab) as GameObject;
		obj.transform.parent = MainPlaneObject.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localRotation = Quaternion.identity;
	}

	public GameObject GetMainShipPrefab(MAIN_PLANE_TYPE type)
	{
		// The enum value is used directly as the list position: a type whose value is 2 reads
		// MainPlaneList[2]. The list order must therefore match the enum.
		int index = (int)type;
		return MainPlaneList[index];
	}

	private void UpdateSubPlane()
	{
		SubShipInfo ShipInfo = Global.PlayerInfo.CurrentSub;
		if (ShipInfo == null)
			return;

		// No sound plays when the previous type was None, so showing a sub ship after having none
		// stays silent.
		if (ShipInfo.Detail.SubType != SubPlaneType && SUB_TYPE.None != SubPlaneType)
            QSoundMgr.Get.Play("Sound/Sound/ViewTouch_Obj", false);

		SubPlaneType = ShipInfo.Detail.SubType;

        GameObject SubShipPrefab = GetSubShipPrefab(ShipInfo.Detail.SubType);
		if (null == SubShipPrefab)
			return;

		GameObject copyObjectL = GameObject.Instantiate(SubShipPrefab) as GameObject;
		copyObjectL.transform.parent = SubPlaneObject_L.transform;
		copyObjectL.transform.localPosition = Vector3.zero;
		copyObjectL.transform.localRotation = Quaternion.identity;
		
		GameObject copyObjectR = GameObject.Instantiate(SubShipPrefab) as GameObject;
		copyObjectR.transform.parent = SubPlaneObject_R.transform;
		copyObjectR.transform.localPosition = Vector3.zero;
		copyObjectR.transform.localRotation = Quaternion.identity;		
	}

    public GameObject GetSubShipPrefab(SUB_TYPE type)
	{
		// SUB_TYPE.None takes value 0 and has no prefab, so every value shifts down one: a type
		// with value 3 reads SubPlanesList[2].
		int index = (int)type - 1;	// NONE			// index는 하나씩 밀린 상태

		return SubPlanesList[index];
	}

	void RemoveShipChild(GameObject obj)
	{
		int count = obj.transform.childCount;
		// Walking backward keeps the remaining child indices valid. Unparenting first takes the
		// child out of childCount at once, because Destroy only takes effect at the end of the
		// frame.
		for (int n = count - 1; n >= 0; n--)
		{
			Transform child = obj.transform.GetChild(n);
			if (null != child)
			{
				child.parent = null;
				GameObject.Destroy(child.gameObject);
			}
		}
	}
}
