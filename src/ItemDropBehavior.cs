using UnityEngine;

// 격추되면 그 자리에 아이템을 떨어뜨린다 (튜토리얼에서 파워업을 주는 에너미).
public class ItemDropBehavior : MonoBehaviour
{
	public GameObject item;

	void OnHitDestroy()
	{
		Global.PrefabMgr.Spawn(item, transform.position, Quaternion.identity);
	}
}
