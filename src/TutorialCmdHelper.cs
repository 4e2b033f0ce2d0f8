using UnityEngine;

// 튜토리얼 미션이 플레이어 기체와 보스에게 시키는 일들.
public class TutorialCmdHelper
{
	private static TutorialCmdHelper m_instance = null;
	public static TutorialCmdHelper Get
	{
		get
		{
			if(null == m_instance)
			{
				m_instance = new TutorialCmdHelper();
			}
			return m_instance;
		}
	}

	public GameObject GetPlayerObject()
	{
		return GameObject.FindWithTag("Player");
	}

	// 처음 나온 자리로
	public void PlayerPosReset()
	{
		PlayerMovePos(GameObject.Find("PlayerSpawnPos").transform.position);
	}

	public void PlayerMovePos(Vector3 pos)
	{
		GetPlayerObject().transform.position = pos;
	}

	public void PlayerBullet(bool isOn)
	{
		GetPlayerObject().GetComponent<PlayerBehavior>().bulletOn = isOn;
	}

	public void PlayerControl(bool isOn)
	{
		GetPlayerObject().GetComponent<PlayerBehavior>().controlOn = isOn;
	}

	// 폭탄 게이지를 켠다: 꽉 채워서 바로 쓸 수 있게
	public void BoomGage(bool isOn)
	{
		if(isOn)
		{
			GetPlayerObject().GetComponent<PlayerBombInfo>().ChargeFull();
		}
	}

	// BossAppear 테이블 첫 행의 보스
	public void BossSpawn()
	{
		BossSpawner.AppearBoss(QGameDataMgr.Get.FindBossAppearData(1).BossID01);
	}

	// 살아 있는 보스를 격추한다
	public void BossDestroy()
	{
		if(null != BossSpawner.Boss)
		{
			BossSpawner.Boss.SendMessage("OnHitDestroy");
		}
	}

	BossSpawner BossSpawner
	{
		get { return GameObject.Find("BossSpawner").GetComponent<BossSpawner>(); }
	}
}
