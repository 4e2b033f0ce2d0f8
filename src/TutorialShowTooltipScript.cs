/*
 * Slides a tooltip panel in and out with iTween in a loop. ShowTooltip sets the text and slides it
 * in; the panel stays for showTime seconds, slides out, waits, and slides in again, until Hide
 * slides it out and leaves it in eNone. Update runs the two timers, and iTween's OnMoveComplete
 * message advances the slides.
 */
using UnityEngine;
using System.Collections;

public class TutorialShowTooltipScript : MonoBehaviour 
{
	private Vector3 m_posShow = new Vector3(-0.5f, -486.5f, 0.0f);
	private Vector3 m_posHide = new Vector3(-720.0f, -486.0f, 0.0f);

	enum eState
	{
		eNone = 0,
		eShowStart,
		eShowDoing,
		eShowTimeOut,
		eShowTimeOutHide,
		eShowEnd,
		eMax
	}

	// Use this for initialization
	void Start () 
	{
		// ShowTooltip needs a UILabel named Label_Text on this object or a child; if several
		// match, the last one found is kept.
		var uilabels = gameObject.GetComponentsInChildren<UILabel>();

		foreach (var uilabel in uilabels) 
		{
			switch (uilabel.name) {
			case "Label_Text":
				m_labelText = uilabel;
				break;
			}
		}
	}

	private float m_ShowDoingTime = 15.0f;
	private float m_TimeOutTime = 2.0f;

	// Update is called once per frame
	void Update () 
	{
		switch(m_state)
		{
		case eState.eShowDoing:
			m_currentTime += Time.deltaTime;
			if(m_currentTime > m_ShowDoingTime)
			{
				m_currentTime = 0.0f;
				ChangeState(eState.eShowTimeOut);
			}
			break;
		case eState.eShowTimeOut:
			// The 2 s count starts with the 0.5 s slide-out, so the panel rests hidden about 1.5 s
			// before sliding back.
			m_currentTime += Time.deltaTime;
			if(m_currentTime > m_TimeOutTime)
			{
				m_currentTime = 0.0f;
				ChangeState(eState.eShowStart);
			}
			break;
		}
	}

	public void ShowTooltip(string strMsg, float showTime = 10.0f)
	{
		m_labelText.text = strMsg;

		// The new duration also governs every later repeat of the loop.
		m_ShowDoingTime = showTime;

		ChangeState(eState.eShowStart);
	}

	public void Hide()
	{
		ChangeState(eState.eShowEnd);
	}

	void ChangeState(eState state)
	{
		m_state = state;

		switch(m_state)
		{
		case eState.eShowStart:
			// Snapping to the hidden spot first makes each show slide in from the same start.
			gameObject.transform.localPosition = m_posHide;
			MovePos(m_posShow, 0.5f);
			break;
		case eState.eShowDoing:
			m_currentTime =	0.0f;
			break;
		case eState.eShowTimeOut:
			MovePos(m_posHide, 0.5f);
			break;
		case eState.eShowEnd:
			MovePos(m_posHide, 0.5f);
			break;
		}
	}

	void OnMoveComplete()
	{
		switch(m_state)
		{
		case eState.eShowStart:
			ChangeState(eState.eShowDoing);
			break;
		case eState.eShowEnd:
			ChangeState(eState.eNone);
			break;
		}
	}

	void MovePos(Vector3 pos, float time)
	{
		Hashtable  args = new Hashtable();
		args["time"] = time;
		args["position"] = pos;
		args["delay"] = 0.0f;
		args["easeType"] = "easeInOutQuad";
		args["oncomplete"] = "OnMoveComplete";
		args["islocal"] = true;
		
		iTween.MoveTo(gameObject, args);
	}

	private UILabel m_labelText;
	private float m_currentTime = 0.0f;
	private eState m_state = eState.eNone;
}
