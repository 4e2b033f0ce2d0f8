/*
 * Shows a party battle summary on one panel. Each property setter writes straight to its widget: a
 * win or lose icon, the join count formatted into a UI text template, and the time string. Start
 * fills in the localized title.
 */
using UnityEngine;

public class PartyAlarmPanel : MonoBehaviour {
	
	public UISprite BattleStateSprite;
	public UILabel TitleLabel;
	public UILabel JoinLabel;
	public UILabel TimeLabel;

	bool BattleVictory = false;
	public bool _BattleVictory
	{
		get { return BattleVictory; }
		set {
			// The early return skips reassigning an unchanged value, so assigning false before any
			// true leaves the icon that was set up in the scene.
			if (BattleVictory == value)
				return;
            BattleVictory = value;

			string spriteName = (BattleVictory == true) ? "FORMATION_ICO_WIN" : "FORMATION_ICO_LOSE";
			BattleStateSprite.spriteName = spriteName;
		}
	}

	int PlayerCount = 0;
	public int _PlayerCount
	{
		set {
			PlayerCount = value;
			QDataUIText uiText = QGameDataMgr.Get.FindUIText(eUIText.MSG_FormationJoinCount2);
			JoinLabel.text = string.Format(uiText.Context, PlayerCount.ToString());
		}
	}

	string BattleTime = null;
	public string _BattleTime
	{
		set {
			BattleTime = value;
			TimeLabel.text = BattleTime;
		}
	}

	bool IsVisible = false;
	public bool _IsVisible
	{
		get { return IsVisible; }
		set {
			IsVisible = value;
			NGUITools.SetActive(gameObject, value);
		}
	}


	bool _init = false;
	void Start() {
		TitleLabel.text = QGameDataMgr.Get.FindUIText(eUIText.MSG_FormationMIniInfoText).Context;
	}
}
