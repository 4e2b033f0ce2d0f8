using UnityEngine;

// 게임 영역(XZ 평면): 씬의 WorldBound 오브젝트가 자기 위치와 크기로 정한다.
public class WorldBound : MonoBehaviour
{
	public Vector3 size = new Vector3(640.0f, 100.0f, 960.0f);
	public Bounds worldBound;
	public System.Collections.Generic.List<EnemyReference> enemies = new System.Collections.Generic.List<EnemyReference>();

	void Awake()
	{
		worldBound = new Bounds(transform.position, size);
		Global.WorldBound = this;
	}

	public Bounds GetBound()
	{
		return worldBound;
	}
}
