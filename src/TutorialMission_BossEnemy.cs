/*
 * Boss tutorial step: after the message box the player regains control and BossSpawn is called,
 * and the step ends on elapsed time alone.
 */
using System;

using UnityEngine;
using ClientCommon;
public class TutorialMission_BossEnemy : TutorialMissionBase {

	public enum eState
	{
		eNone = 0,
		eBegin,

		eGame,
		eEnd,

		eMax
	}

	public override void Action()
	{
		base.Action();

		ChangeState(eState.eBegin);
	}

	public override void Update()
	{
		switch(m_eState)
		{
		case eState.eGame:
			m_currentTime += Time.deltaTime;
			
			// With m_testTime = 10 this fires on the first eGame frame whose accumulated time
			// passes 10 s; the counter is zeroed before MissionEnd runs.
			if(m_testTime < m_currentTime)
			{
				m_currentTime = 0.0f;
				ChangeState(eState.eEnd);
			}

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
			CommonMessageBox.Get.SendMsg(eMessage.MSG_TutorialHelp8, CommonMessageBox.MessageType.Message_OK, OnResultMsgBoxBegin);
			break;
		case eState.eGame:
			TutorialCmdHelper.Get.PlayerControl(true);
			TutorialCmdHelper.Get.BossSpawn();
			break;
		case eState.eEnd:
			MissionEnd();
			break;
		}
	}

	void OnResultMsgBoxBegin(bool isYes)
	{
		ChangeState(eState.eGame);
	}

	private eState m_eState;
	private float m_testTime = 10.0f;
	private float m_currentTime = 0.0f;
}
