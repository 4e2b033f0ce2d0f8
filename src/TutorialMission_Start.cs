using System;

using UnityEngine;
using Message;
using ClientCommon;
using GeneratedMessage;
using NetworkParse;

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
