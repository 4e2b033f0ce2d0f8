/*
 * Movement tutorial step: Action resets and locks the player, calls PlayerBullet(false) and shows
 * a message box whose OK enables control. Update then completes once GameCoinGroup has no children
 * or was not found, and the completion box's OK reaches eEnd.
 */
using System;

using UnityEngine;
public class TutorialMission_BasicControl : TutorialMissionBase {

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

		m_objCoinGroup = GameObject.Find("GameCoinGroup");

		ChangeState(eState.eBegin);
	}

	public override void Update()
	{
		switch(m_eState)
		{
		case eState.eGame:
			if(null != m_objCoinGroup)
			{
				// Checked every frame, so the objects must leave GameCoinGroup's children for the
				// step to finish.
				if(0 == m_objCoinGroup.transform.GetChildCount())
				{
					ChangeState(eState.eComplete);
				}
			}
			else
			{
				ChangeState(eState.eComplete);
			}
			break;
		case eState.eEnd:
			// MissionEnd is called on every Update while the state stays eEnd.
			MissionEnd();
			break;
	   }
	}

	public void ChangeState(eState state)
	{
		m_eState = state;

		switch(m_eState)
		{
		case eState.eBegin:
			TutorialCmdHelper.Get.PlayerPosReset();
			TutorialCmdHelper.Get.PlayerBullet(false);
			TutorialCmdHelper.Get.PlayerControl(false);
			CommonMessageBox.Get.SendMsg(eMessage.MSG_TutorialHelp2, CommonMessageBox.MessageType.Message_OK, OnResultMsgBoxBegin);
			break;
		case eState.eGame:
			TutorialCmdHelper.Get.PlayerControl(true);
			ShowTooptip(eUIText.MSG_TutoroalTip1, 5.0f);
			break;
		case eState.eComplete:
			HideTooltip();
			CommonMessageBox.Get.SendMsg(eMessage.MSG_TutorialHelp3, CommonMessageBox.MessageType.Message_OK, OnResultMsgBoxComplete);
			break;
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
	private GameObject m_objCoinGroup;
}
