/*
 * Kill tutorial step: after the message box the player gets control and PlayerBullet(true), and
 * Update requests tutorial spawns on every eGame frame. OnEnemyDestroy counts kills until
 * m_CompleteCount, then a second box's OK leads to MissionEnd.
 */
using System;

using UnityEngine;
using ClientCommon;

public class TutorialMission_EnemyDestroy : TutorialMissionBase {
	public int m_CompleteCount = 5;

	public enum eState
	{
		eNone = 0,
		eBegin,
		
		eGame,

		eComplete,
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
			Global.SpawnTutorialMgr.SpawnTutorialAppear2();
			break;
		case eState.eEnd:
			MissionEnd();
			break;
		}
	}
	
	public void ChangeState(eState state)
	{
		m_eState = state;

		switch(state)
		{
		case eState.eBegin:
			TutorialCmdHelper.Get.PlayerPosReset();
			TutorialCmdHelper.Get.PlayerControl(false);
			CommonMessageBox.Get.SendMsg(eMessage.MSG_TutorialHelp4, CommonMessageBox.MessageType.Message_OK, OnResultMsgBoxBegin);
			break;
		case eState.eGame:
			// Zeroed on each entry into eGame, so only kills after the box is confirmed count.
			m_destroyCount = 0;
			TutorialCmdHelper.Get.PlayerControl(true);
			TutorialCmdHelper.Get.PlayerBullet(true);
			ShowTooptip(eUIText.MSG_TutoroalTip2, 5.0f);
			break;
		case eState.eComplete:
			CommonMessageBox.Get.SendMsg(eMessage.MSG_TutorialHelp11, CommonMessageBox.MessageType.Message_OK, OnResultMsgBoxComplete);
			break;
		}
	}

	public override void OnEnemyDestroy()
	{
		if(m_eState != eState.eGame)
			return;

		m_destroyCount++;

		// With the default 5 the fifth kill completes; eComplete is no longer eGame, so later
		// kills are ignored.
		if(m_destroyCount >= m_CompleteCount)
		{
			ChangeState(eState.eComplete);
		}
	}

	void OnResultMsgBoxBegin(bool isYes)
	{
		ChangeState(eState.eGame);
	}

	void OnResultMsgBoxComplete(bool isYes)
	{
		ChangeState(eState.eEnd);
	}
	
	private eState m_eState;
	private int m_destroyCount = 0;
}
