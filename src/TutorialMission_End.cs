/*
 * Action sets the completion flag, so every later Update calls MissionEnd; nothing here clears the
 * flag.
 */
using System;

using UnityEngine;
using ClientCommon;

public class TutorialMission_End : TutorialMissionBase
{
	public override void Action()
	{
		base.Action();

		m_isComplete = true;
	}

	public void OnResultMsgBox(bool bYes)
	{
		m_isComplete = true;
	}

	public override void Update()
	{
		if(true == m_isComplete)
		{
			MissionEnd();
		}
	}

	private bool m_isComplete;
}
