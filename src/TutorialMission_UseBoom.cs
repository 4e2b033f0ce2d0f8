/*
 * UseBoom tutorial step: after the message box, BoomGage and player control are enabled with a
 * tooltip. OnUseBoom starts a 2 s wait (m_delayTime), after which BossDestroy is called and the
 * completion box's OK calls MissionEnd.
 */
using System;

using UnityEngine;
using ClientCommon;
public class TutorialMission_UseBoom : TutorialMissionBase {

	public enum eState
	{
		eNone = 0,
		eBegin,

		eUseBoomTest,
		eUseBoom,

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
		if(eState.eUseBoom == m_eState)
		{
			m_currentTime += Time.deltaTime;
			
			// Strictly over 2 s; the counter is zeroed before leaving so a later eUseBoom starts
			// from 0.
			if(m_currentTime > m_delayTime)
			{
				m_currentTime = 0.0f;
				ChangeState(eState.eComplete);
			}
		}
	}

	public void ChangeState(eState state)
	{
		m_eState = state;

		switch(m_eState)
		{
		case eState.eBegin:
			TutorialCmdHelper.Get.PlayerControl(false);
			CommonMessageBox.Get.SendMsg(eMessage.MSG_TutorialHelp14, CommonMessageBox.MessageType.Message_OK, OnResultMsgBoxBegin);
			break;
		case eState.eUseBoomTest:
			TutorialCmdHelper.Get.BoomGage(true);
			TutorialCmdHelper.Get.PlayerControl(true);
			ShowTooptip(eUIText.MSG_TutoroalTip5, 5.0f);
			break;
		case eState.eComplete:
			TutorialCmdHelper.Get.BossDestroy();
			CommonMessageBox.Get.SendMsg(eMessage.MSG_TutorialHelp13, CommonMessageBox.MessageType.Message_OK, OnResultMsgBoxComplete);
			break;
		case eState.eEnd:
			MissionEnd();
			break;
		}
	}

	public override void OnUseBoom()
	{
		// No state check: any call sets eUseBoom, and entering it does not zero m_currentTime, so
		// a second call during the wait does not extend it.
		ChangeState(eState.eUseBoom);
	}

	void OnResultMsgBoxBegin(bool isYes)
	{
		ChangeState(eState.eUseBoomTest);
	}
	
	void OnResultMsgBoxComplete(bool isYes)
	{
		ChangeState(eState.eEnd);
	}
	
	private eState m_eState;

	private float m_delayTime = 2.0f;
	private float m_currentTime = 0.0f;
}
