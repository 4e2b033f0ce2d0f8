using UnityEngine;

// 튜토리얼 미션 하나: TutorialMgr가 차례대로 Action()을 한 번, 끝날 때까지 매 프레임 Update()를 부른다.
// MissionEnd()는 다음 미션으로 넘기라는 표시라서 매 프레임 불려도 된다.
public class TutorialMissionBase
{
	public virtual void Action()
	{
		m_isEnd = false;
	}

	public virtual void Update()
	{
	}

	public virtual void OnEnemyDestroy()
	{
	}

	public virtual void OnGetItem()
	{
	}

	public virtual void OnBeginRiskShot()
	{
	}

	public virtual void OnUseBoom()
	{
	}

	public bool IsEnd
	{
		get { return m_isEnd; }
	}

	protected void MissionEnd()
	{
		m_isEnd = true;
	}

	protected void ShowTooptip(eUIText text, float showTime)
	{
		Tooltip.ShowTooltip(QGameDataMgr.Get.FindUIText(text).Context, showTime);
	}

	protected void HideTooltip()
	{
		Tooltip.Hide();
	}

	static TutorialShowTooltipScript Tooltip
	{
		get { return (TutorialShowTooltipScript)Object.FindObjectOfType(typeof(TutorialShowTooltipScript)); }
	}

	private bool m_isEnd;
}
