using UnityEngine;

// 기체 둘레의 리스크 영역: 기체가 파괴되면 꺼진다 (PlayerDamageHandler)
public class RiskArea : MonoBehaviour
{
}
