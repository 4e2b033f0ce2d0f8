/*
 * Item tutorial step: after the message box the player regains control, and Update requests
 * tutorial item spawns on every eGame frame. OnGetItem counts pickups until m_CompleteCount, 1 by
 * default, then the completion box's OK leads to MissionEnd.
 */
using System;

using UnityEngine;
using ClientCommon;
public class TutorialMission_PowerUpItem : TutorialMissionBase {
	public int m_CompleteCount = 1;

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
			Global.SpawnTutorialMgr.SpawnTutorialAppear3();
			break;
		case eState.eEnd:
			// MissionEnd runs on every Update while the state stays eEnd.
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
			TutorialCmdHelper.Get.PlayerControl(false);
			CommonMessageBox.Get.SendMsg(eMessage.MSG_TutorialHelp5, CommonMessageBox.MessageType.Message_OK, OnResultMsgBoxBegin);
			break;
		case eState.eGame:
			m_itemCount = 0;
			TutorialCmdHelper.Get.PlayerControl(true);
			ShowTooptip(eUIText.MSG_TutoroalTip3, 5.0f);
			break;
		case eState.eComplete:
			CommonMessageBox.Get.SendMsg(eMessage.MSG_TutorialHelp6, CommonMessageBox.MessageType.Message_OK, OnResultMsgBoxComplete);
			break;
		}
	}
	
	public override void OnGetItem()
	{
		// Pickups outside eGame are ignored, so once eComplete is entered a further pickup cannot
		// show the completion box again.
		if(eState.eGame == m_eState)
		{
			m_itemCount++;
			
			if(m_itemCount >= m_CompleteCount)
			{
				ChangeState(eState.eComplete);
			}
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
	private int m_itemCount = 0;
}
