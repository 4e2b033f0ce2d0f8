using UnityEngine;

// 인게임 폭탄 버튼: 게이지가 차 있고 기체가 살아 있으면 기체 자리에 폭탄을 터뜨리고 게이지를 비운다.
// 버튼의 글자는 게이지 (폭탄 아이템이 없고 게이지가 비어 있으면 off).
public class BombButtonHandler : MonoBehaviour
{
	public GameObject bombPrefab;		// PlayerBombBehavior와 그 아래 PlayerBombExplosion
	public UILabel gaugeLabel;

	private bool m_disabled;

	void Start()
	{
		Global.PlayerInfo.GameInfo.OnBombDisable += () => m_disabled = true;
	}

	void Update()
	{
		PlayerBombInfo bombInfo = FindBombInfo();
		gaugeLabel.text = (null == bombInfo) ? "" : (m_disabled && 0 == bombInfo.Current) ? "BOMB off" : string.Format("BOMB {0}/{1}", bombInfo.Current, bombInfo.maxBombPoint);
	}

	PlayerBombInfo FindBombInfo()
	{
		GameObject player = GameObject.FindWithTag("Player");
		return (null != player) ? player.GetComponent<PlayerBombInfo>() : null;
	}

	void OnClick()
	{
		PlayerBombInfo bombInfo = FindBombInfo();
		if(null == bombInfo || !bombInfo.IsFull || bombInfo.GetComponent<PlayerBehavior>().State == PlayerBehavior.PLAY_STATE.STATE_DEAD)
		{
			return;
		}

		Global.PrefabMgr.Spawn(bombPrefab, bombInfo.transform.position, Quaternion.identity);
		bombInfo.Reset();
		Global.PlayerInfo.GameInfo.UsedPlayerBomb++;
		if(null != TutorialMgr.Get)
		{
			TutorialMgr.Get.OnUseBoom();
		}
	}
}
