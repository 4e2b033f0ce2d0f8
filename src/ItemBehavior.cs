using UnityEngine;

// 인게임 아이템(Preloader의 아이템 프리팹, 튜토리얼의 코인): speed로 화면 아래쪽으로 흘러가고, 플레이어가 닿으면 먹는다
// (튜토리얼에 알린다). 월드 아래로 나가면 사라진다.
public class ItemBehavior : MonoBehaviour
{
	public float speed;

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

		if(TutorialMgr.Get != null)
		{
			TutorialMgr.Get.OnGetItem();
		}
		Global.PrefabMgr.Despawn(gameObject);
	}
}
