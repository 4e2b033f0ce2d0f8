/*
 * Fills the score label from GameInfo.CalculateTotalScore, the best label from the player's stored
 * HighScore and the kill label from ShootingDown, then activates Window through NGUITools. OnOK
 * asks the scene's UILoadingView to show itself and load RenewalLobbyScene.
 */
using UnityEngine;

// 결과 창: 이번 판 점수, 최고 점수, 격추 수. 확인하면 로비로
public class ResultPanelHandler : MonoBehaviour
{
	public GameObject Window;
	public UILabel ScoreLabel;
	public UILabel BestScoreLabel;
	public UILabel KillLabel;

	public void ResultWindowPop()
	{
		GameInfo info = Global.PlayerInfo.GameInfo;
		ScoreLabel.text = info.CalculateTotalScore().ToString();
		BestScoreLabel.text = Global.PlayerInfo.HighScore.ToString();
		KillLabel.text = info.ShootingDown.ToString();
		NGUITools.SetActive(Window, true);
	}

	void OnOK()
	{
		GameObject.Find("UILoadingView").GetComponent<UILoadingView>().LoadingPop("RenewalLobbyScene");
	}
}
