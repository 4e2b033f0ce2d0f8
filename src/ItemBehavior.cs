using UnityEngine;

// 인게임 아이템(Preloader의 아이템 프리팹, 잼, 튜토리얼의 코인): speed로 화면 아래쪽으로 흘러가고, 플레이어가 닿으면 먹는다
// (잼은 그 수만큼 이번 판의 코어가 되고, 튜토리얼에 알린다). 월드 아래로 나가면 사라진다.
public class ItemBehavior : MonoBehaviour
{
	public float speed;
	public int zem;		// Preloader.Zem1~Zem4: 1~4

	void Update()
	{
		transform.position += new Vector3(0.0f, 0.0f, -speed * Time.deltaTime);

		if(transform.position.z < Global.WorldBound.worldBound.min.z)
		{
			Global.PrefabMgr.Despawn(gameObject);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag != "Player")
		{
			return;
		}

		Global.PlayerInfo.GameInfo.TakeCore += zem;
		if(TutorialMgr.Get != null)
		{
			TutorialMgr.Get.OnGetItem();
		}
		Global.PrefabMgr.Despawn(gameObject);
	}
}
