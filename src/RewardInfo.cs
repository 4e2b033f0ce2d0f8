using UnityEngine;

// 에너미를 격추했을 때의 보상: 점수와 떨어뜨리는 아이템
public class RewardInfo : MonoBehaviour
{
	public int Score;
	public int lootCount;
	public int LootItemId;
	public int LootZemId;
	public int lootZemRate;
	public int lootItemRate;
}
