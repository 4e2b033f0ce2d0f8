using UnityEngine;

// 최고 점수 창: 이번 판 점수가 시작할 때의 최고 점수를 넘으면 renewHighScore
public class HighScoreHandler : ResultPanelHandler
{
	public bool renewHighScore;

	void Update()
	{
		GameInfo info = Global.PlayerInfo.GameInfo;
		if (info.CalculateTotalScore() > info.HighScore)
		{
			renewHighScore = true;
		}
	}

	public void HighScoreWindowPop()
	{
		ResultWindowPop();
	}
}
