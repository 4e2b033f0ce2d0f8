using UnityEngine;

/// <summary>
/// 메인 가격 레벨 표시 패널.
/// </summary>
public class MainPriceAndLevelPanel : MonoBehaviour {

	///< PANEL 상태값
	public enum ePanelState {
		eNone  = 0,	///< 비표시.
		eLevel,		///< 레벨 표시 상태.
		ePrice,		///< 판매 가격 표시 상태.
		eScript,	///< 스크립트 초기화 상태 (레벨 표시 상태 - 비표시).
	};
	
	public UILabel Label_Level;                 ///< 레벨 표시 라벨.
	public UILabel Label_Price;                 ///< 상점 가격 표시 라벨.
	public UILabel Label_PriceName;             ///< 오브젝트 이름 라벨.
	public GameObject Sprite_Core;              ///< 오브젝트 가격 재화 스프라이트.
	public ePanelState PanelState; 				///< PANEL 상태값.
	
	/// <summary>
	/// NGUI 처음 초기화.
	/// </summary>
	private void Start ()
	{
		// The name label text is filled once here; later state changes only toggle whether it is
		// shown.
		QDataUIText uiText = QGameDataMgr.Get.FindUIText(eUIText.MSG_PriceBuyText);
		Label_PriceName.text = uiText.Context;
	}
	
	/// <summary>
	/// NGUI 컴포넌트 갱신 처리.
	/// </summary>
	private void Update ()
	{
	}
	
	/// <summary>
	/// PANEL 표시 설정.
	/// </summary>
	public bool SetActive(bool isVisible)
	{
		// The object is only toggled when its state differs. The return value is the object's own
		// active flag after the call.
		if (this.gameObject.active != isVisible) {
			NGUITools.SetActive(this.gameObject, isVisible);
		}
		return this.gameObject.active;
	}
	
	/// <summary>
	/// PANEL 상태값 설정.
	/// </summary>
	public void SetPanelState(ePanelState state, string strText = "", BUY_TYPE buyType = BUY_TYPE.None)
	{
		/// < 항상 출력 .
		SetActive(true);
			
		/// < 오브젝트 라벨 갱신 처리 .
		switch (state) {
		// eNone hides the panel again right after the unconditional SetActive(true) above, so the
		// panel ends up hidden.
		case ePanelState.eNone:
			SetActive(false);
			break;
		case ePanelState.eLevel:
		// eScript uses the level layout: the price widgets and currency sprite are off, and
		// strText is shown as the level.
		case ePanelState.eScript:
			Label_Price.enabled		= false;
			Label_PriceName.enabled = false;
			Label_Level.enabled 	= true;
			Label_Level.text 		= strText;
			SetCoreActive(false);
			break;
		case ePanelState.ePrice:
			// Any other buyType keeps whatever sprite name was set before.
			if (buyType == BUY_TYPE.Core) {
				Sprite_Core.GetComponent<UISprite>().spriteName = "COM_ICO_GOLD";
			}
			else if (buyType == BUY_TYPE.Crystal) {
				Sprite_Core.GetComponent<UISprite>().spriteName = "COM_ICO_SOOJUNG";
			}
			Label_Price.enabled 	= true;
			Label_PriceName.enabled = true;
			Label_Level.enabled 	= false;
			Label_Price.text 		= strText;
			SetCoreActive(true);
			break;
		}
	}
	
	/// <summary>
	/// 재화 출력 설정.
	/// </summary>
	private void SetCoreActive(bool isVisible)
	{
		if (Sprite_Core.active != isVisible) {
			NGUITools.SetActive(Sprite_Core, isVisible);
		}
	}
}
