/*
 * A record of one daily mission: its ID, script text, success flag, last update time, subject type
 * and target value. CheckSuccessTodayMission decides only from the argument's SubjectType and
 * never reads the target value or any play data.
 */
using UnityEngine;

public class TodayMissionInfo {
    public int MissionID {get;set;}
    public string TodayMissionScript {get;set;}
    public bool SuccessTodayMission {get;set;}
    public System.DateTime LastUpdateTime {get;set;}
	public SUBJECT_TYPE SubjectType;
    public int TodayMissionSubjectValue;
	
	public TodayMissionInfo UpdateTodayMission(TodayMissionInfo todayinfo)
	{
		return new TodayMissionInfo();
	}
	
	public bool CheckSuccessTodayMission(TodayMissionInfo todayinfo)
	{
		// Each of the six listed subject types returns true, and any other value, such as
		// SUBJECT_TYPE_END, returns false.
		switch(todayinfo.SubjectType)
		{
		case SUBJECT_TYPE.SUBJECT_TYPE_SCORE:
			return true;
		case SUBJECT_TYPE.SUBJECT_TYPE_ENEMYKILL:
			return true;
		case SUBJECT_TYPE.SUBJECT_TYPE_BOSSKILL:
			return true;
		case SUBJECT_TYPE.SUBJECT_TYPE_MAXCOMBO:
			return true;
		case SUBJECT_TYPE.SUBJECT_TYPE_GETCORE:
			return true;
		case SUBJECT_TYPE.SUBJECT_TYPE_USEBOMB:
			return true;
		default:	// SUBJECT_TYPE.SUBJECT_TYPE_END
			return false;
		}
	}
}
