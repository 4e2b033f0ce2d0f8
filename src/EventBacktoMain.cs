/*
 * Handles the click that returns the hangar from the plane grid to the main view. A locked current
 * main ship or sub falls back to the last one and the hangar UI is refreshed. The grid is then
 * slid away, the main plane area and texture are shown, and XinShouManager advances from step 10
 * to 11.
 */
using UnityEngine;

public class EventBacktoMain : MonoBehaviour {

	public GameObject myHangarMgr, myGrid_PlaneCheckBox;
	public CommonMessageBox MessageBox;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {


	}
	void OnClick()
	{
		PlayerInfo pi = Global.PlayerInfo;
		
		if(pi.CurrentMainShip.IsLocked) {
			pi.CurrentMainShip = pi.LastMainShip;
			HangarUIManager.Get.UpdateUI();
		}
		if(Global.PlayerInfo.CurrentSub != null && Global.PlayerInfo.CurrentSub.IsLocked) {
			pi.CurrentSub = pi.LastSub;
			HangarUIManager.Get.UpdateUI();
		}
		if (myHangarMgr != null)	//PlaneCheckBox가 보이는거 Hide 시키기
		{
			HangarUIManager myMgr = myHangarMgr.GetComponent<HangarUIManager>();
			myMgr.HidePlaneGrid();
		}

		HangarUIManager.Get.m_MainPlaneArea.SetActive(true);
		HangarUIManager.Get.m_PlaneAreaSmall.SetActive(false);
		HangarUIManager.Get.m_Texture.SetActive(true);

		if(XinShouManager.Instance.Step == 10)
		{
			XinShouManager.Instance.Step++;		
			JuQingManager.Instance.SetJuQing(XinShouManager.Instance.Step,XinShouManager.Instance.OnStep11);		
			GameObject.Destroy(GameObject.Find("XinShou"));
		}
	}

}
