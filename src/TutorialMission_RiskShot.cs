/*
 * Risk-shot tutorial step, run as a state machine across ChangeState, Update, OnMoveComplete and
 * OnBeginRiskShot. After the opening box the player is placed at m_startPos and walked
 * automatically to m_riskshotPos. Arrival returns control, shows a tooltip and starts a 3 s timer
 * whose expiry shows the completion box, whose OK ends the mission. A demo branch, reached from
 * eRiskShotDemoWaitEvent through OnBeginRiskShot, waits 5 s, walks back to m_startPos and shows a
 * message box before joining eRiskShotTest.
 */
using System;

using UnityEngine;
using ClientCommon;
public class TutorialMission_RiskShot : TutorialMissionBase {

	public enum eState
	{
		eNone = 0,
		eBegin,

		eRiskShotDemoStart,
		eRiskShotDemoMove,
		eRiskShotDemoWaitEvent,
		eRiskShotDemoDelay,
		eRiskShotDemoBack,
		eRiskShotTestMent,

		eRiskShotTest,
		eRiskShotEvent,
		eRiskShotComplete,

		eEnd,

		eMax
	}

	public Vector3 m_startPos = new Vector3(-200.0f, 0.0f, 0.0f);
	public Vector3 m_riskshotPos = new Vector3(-100.0f, 0.0f, 0.0f);

	public override void Action()
	{
		base.Action();

		ChangeState(eState.eBegin);
	}

	public override void Update()
	{
		switch(m_eState)
		{
		case eState.eRiskShotDemoStart:
			ChangeState(eState.eRiskShotDemoMove);
			break;
		case eState.eRiskShotDemoMove:
			{
				// Runs every frame; OnMoveComplete picks the next state from whichever demo move
				// is active.
				MovePos(m_riskshotPos);
			}
			break;
		case eState.eRiskShotDemoDelay:
			m_currentTime += Time.deltaTime;

			if(m_dealyDemoTime < m_currentTime)
			{
				m_currentTime = 0.0f;
				ChangeState(eState.eRiskShotDemoBack);
			}
			break;
		case eState.eRiskShotDemoBack:
			{
				MovePos(m_startPos);
			}
			break;
		case eState.eRiskShotEvent:
			m_currentTime += Time.deltaTime;
			
			if(m_dealyTestTime < m_currentTime)
			{
				m_currentTime = 3.0f;
				ChangeState(eState.eRiskShotComplete);
			}
			break;
		}
	}

	private void MovePos(Vector3 posTarget)
	{
		Vector3 posCurrent = TutorialCmdHelper.Get.GetPlayerObject().transform.position;
		Vector3 vecDir = posTarget - posCurrent;
		float distance	=	vecDir.magnitude;
		vecDir.Normalize();
		
		// Example: at m_moveSpeed 100 and 60 fps a step is about 1.67 units, so the 100-unit walk
		// between the default positions takes about one second; a player already on target has
		// distance 0 and completes at once.
		Vector3 vecMove = vecDir * m_moveSpeed * Time.deltaTime;

		// OnMoveComplete and any state change it makes run before this frame's full step is
		// applied.
		if(distance <= vecMove.magnitude) OnMoveComplete();
		TutorialCmdHelper.Get.PlayerMovePos(posCurrent + vecMove);
	}

	void OnMoveComplete()
	{
		switch(m_eState)
		{
		case eState.eRiskShotDemoMove:
			{
				ChangeState(eState.eRiskShotTest);
			}
			break;
		case eState.eRiskShotDemoBack:
			{
				ChangeState(eState.eRiskShotTestMent);
			}
			break;
		}
	}

	public override void OnBeginRiskShot()
	{
		switch(m_eState)
		{
		case eState.eRiskShotDemoWaitEvent:
			ChangeState(eState.eRiskShotDemoDelay);
			break;
		case eState.eRiskShotTest:
			ChangeState(eState.eRiskShotEvent);
			break;
		}
	}

	public void ChangeState(eState state)
	{
		m_eState = state;

		switch(m_eState)
		{
		case eState.eBegin:
			TutorialCmdHelper.Get.PlayerControl(false);
			CommonMessageBox.Get.SendMsg(eMessage.MSG_TutorialHelp9, CommonMessageBox.MessageType.Message_OK, OnResultMsgBoxBegin);
			break;
		case eState.eRiskShotDemoStart:
			TutorialCmdHelper.Get.PlayerMovePos(m_startPos);
			break;
		case eState.eRiskShotDemoMove:
			break;
		case eState.eRiskShotEvent:
			m_currentTime = 0.0f;
			break;
		case eState.eRiskShotTestMent:
			CommonMessageBox.Get.SendMsg(eMessage.MSG_TutorialHelp12, CommonMessageBox.MessageType.Message_OK, OnResultMsgBoxRiskShotTestMent);
			break;
		case eState.eRiskShotTest:
			TutorialCmdHelper.Get.PlayerControl(true);
			ShowTooptip(eUIText.MSG_TutoroalTip4, 5.0f);
			// Entering eRiskShotTest moves straight on to eRiskShotEvent in the same call, zeroing
			// the shared m_currentTime, so the 3 s timer starts as control returns.
			ChangeState(eState.eRiskShotEvent);
			break;
		case eState.eRiskShotComplete:
			CommonMessageBox.Get.SendMsg(eMessage.MSG_TutorialHelp10, CommonMessageBox.MessageType.Message_OK, OnResultMsgBoxRiskShotComplete);
			break;
		case eState.eEnd:
			MissionEnd();
			break;
		}
	}

	void OnResultMsgBoxBegin(bool isYes)
	{
		ChangeState(eState.eRiskShotDemoStart);
	}

	void OnResultMsgBoxRiskShotDemo(bool isYes)
	{
		ChangeState(eState.eRiskShotTestMent);
	}

	void OnResultMsgBoxRiskShotTestMent(bool isYes)
	{
		ChangeState(eState.eRiskShotTest);
	}

	void OnResultMsgBoxRiskShotComplete(bool isYes)
	{
		ChangeState(eState.eEnd);
	}
	
	private eState m_eState;

	float m_dealyDemoTime = 5.0f;
	float m_dealyTestTime = 3.0f;

	float m_currentTime = 0.0f;

	private float m_moveSpeed = 100.0f;
}
