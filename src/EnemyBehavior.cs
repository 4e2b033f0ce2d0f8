using UnityEngine;

// 에너미 본체
public class EnemyBehavior : MonoBehaviour
{
	public GameObject destructParticle;
}
