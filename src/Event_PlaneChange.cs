/*
 * Switches the hangar into the main or sub plane grid on click, according to the inspector-set
 * type; NONE does nothing. Both cases hide the large plane area and texture and show the small
 * one. Only the main case advances XinShouManager from step 3 to 4 and destroys the XinShou
 * object.
 */
using UnityEngine;

public class Event_PlaneChange : MonoBehaviour {

	public HangarUIManager.UI_PLANETYPE type;
	public GameObject MainGird, SubGird;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	#region EventHandle

	void OnActivate()
	{
	}

	void OnClick()
	{
		switch(type)
		{
		case HangarUIManager.UI_PLANETYPE.MAINPLANE:
			HangarUIManager.Get.ViewChangeMain();
			HangarUIManager.Get.m_MainPlaneArea.SetActive(false);
			HangarUIManager.Get.m_PlaneAreaSmall.SetActive(true);
			HangarUIManager.Get.m_Texture.SetActive(false);
			if(XinShouManager.Instance.Step == 3)
			{
				XinShouManager.Instance.Step++;		
				JuQingManager.Instance.SetJuQing(XinShouManager.Instance.Step,XinShouManager.Instance.OnStep4);	
				GameObject.Destroy(GameObject.Find("XinShou"));
			}
			break;
		case HangarUIManager.UI_PLANETYPE.SUBPLANE:
			HangarUIManager.Get.ViewChangeSub();
			HangarUIManager.Get.m_MainPlaneArea.SetActive(false);
			HangarUIManager.Get.m_PlaneAreaSmall.SetActive(true);
			HangarUIManager.Get.m_Texture.SetActive(false);
			break;
		}
	}
	#endregion
}
