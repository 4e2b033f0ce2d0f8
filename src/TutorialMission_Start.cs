/*
 * Finishes immediately: every Update, starting with the first, calls MissionEnd.
 */
using System;

using UnityEngine;
using ClientCommon;

public class TutorialMission_Start : TutorialMissionBase {

	public override void Action()
	{
		base.Action();
	}

	public override void Update()
	{
		MissionEnd();
	}
}
