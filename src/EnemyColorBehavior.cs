/*
 * Tints the enemy skin redder as DamageInfo health falls below 70%. After ColorChanged is called,
 * it shows hitColor for colorChangeTime seconds, then goes back to the health tint.
 */
using UnityEngine;


public class EnemyColorBehavior : MonoBehaviour
{
	public GameObject childSkin;
	private Color nowColor;
	private float oldHpPer = 100f;
	
	public float colorChangeTime = 0.1f;
	
	private DamageInfo damageInfo;
	
	bool colorChanged;

	private float colorUpdateTime;
	
	//공격시 발생되는 색상
	public Color hitColor;
	
	// Use this for initialization
	void Start ()
	{
		nowColor = Color.white;
		damageInfo = GetComponent<DamageInfo>();
	}
	
	/// <summary>
	/// If childSkin has its own renderer, only that renderer is tinted. Otherwise each direct child
	/// that has a renderer is tinted, and deeper children are not.
	/// </summary>
	void SetColor(Color color)
	{
		if( null != childSkin.renderer )
		{
			childSkin.renderer.material.color = color;
			return;
		}
		
		for( int i=0; i<childSkin.transform.GetChildCount(); i++ )
		{
			Transform ch = childSkin.transform.GetChild(i);
			if( null != ch.gameObject.renderer )
			{
				Debug.Log("render found!!");
				ch.transform.gameObject.renderer.material.color = color;
			}
		}		
	}
	void Update ()
	{
		if( null == damageInfo|| null == childSkin )
			return;
		
		if( colorChanged )
		{
			colorUpdateTime += Time.smoothDeltaTime;			
			SetColor(hitColor);
			
			if( colorChangeTime <= colorUpdateTime )
			{
				colorChanged = false;
				// Passing true makes UpdateColor read the current HP, so damage taken during the
				// flash shows at once.
				UpdateColor(oldHpPer, true);
			}			
		}
		else
		{
			float hpPer = damageInfo.HpPercentage;
			if( hpPer != oldHpPer )
			{
				UpdateColor(hpPer);
			}
			// The health tint is recomputed only when the percentage changes between frames.
			oldHpPer = hpPer;
		}
	}
	
	void UpdateColor(float hpPer, bool currentHp = false)
	{
		if( currentHp )
		{
			hpPer = damageInfo.HpPercentage;
		}
		
		//HP가 70%이하가 되면 그때부터 점차 뻘개 지기시작함..
		if( hpPer < 70f )
		{
			// Red stays at 1 and green and blue shrink. At 50% health they become (55+100)/255 ≈
			// 0.61, and at 0% they become 55/255 ≈ 0.22.
			nowColor.g = nowColor.b = (55f + (hpPer/100f)*200f)/255f;
		}
		else
		{
			nowColor = Color.white;
		}
		
		SetColor(nowColor);
	}
	
	public void ColorChanged()
	{
		colorChanged = true;
		colorUpdateTime = 0f;
	}
}
