/*
 * Locks a clicked button for lockTime seconds and then unlocks it. If the object has a UIButton,
 * its isEnabled flag is switched. Otherwise the BoxCollider is switched, and the first child
 * UISprite is tinted gray while locked and white afterwards.
 */
using UnityEngine;

public class ButtonTimeLocker : MonoBehaviour 
{
	public float lockTime = 60.0f;
	BoxCollider colider = null;
	
	// Use this for initialization
	void Start () 
	{
		colider = GetComponent<BoxCollider>();
	}
	
	void OnClick() 
	{
		if(null == colider)	return;
		
		UIButton bt = GetComponent<UIButton>();
		if(null != bt)
		{
			bt.isEnabled = false;
		}
		else
		{
			colider.enabled = false;
			
			UISprite spr = colider.GetComponentInChildren<UISprite>();
			if(spr != null)	spr.color = Color.gray;
		}
							
		Invoke("RevivalButton", lockTime);
	}
	
	
	// 잠긴 버튼을 다시 활성화 시켜준다.
	void RevivalButton()
	{
		if(null == colider)	return;
		
		UIButton bt = GetComponent<UIButton>();
		if(null != bt)
		{
			bt.isEnabled = true;
		}
		else
		{
			colider.enabled = true;			
			UISprite spr = colider.GetComponentInChildren<UISprite>();
			if(spr != null)	spr.color = Color.white;
		}
	}
}
