using UnityEngine;

// 플레이어 총알의 바탕: 쏜 자리(shot_pos)와 방향(dir, 총알의 앞쪽). 화면 밖으로 나가면 사라진다 (IsInfinite인 빔은 빼고).
// 맞힌 에너미의 피해는 에너미 쪽(EnemyBehavior)이 총알의 DamageInfo로 계산한다.
public class BulletBase : MonoBehaviour
{
	public Vector3 dir = Vector3.forward;
	public Vector3 shot_pos;

	public virtual bool IsInfinite
	{
		get { return false; }
	}

	protected virtual void Start()
	{
		Init();
	}

	public void Init()
	{
		shot_pos = transform.position;
		dir = transform.forward;
	}

	protected virtual void Update()
	{
		if(!IsInfinite && !Global.UtilFunction.ContainsCamera(transform.position, 40))
		{
			Global.PrefabMgr.Despawn(gameObject);
		}
	}

	protected virtual void OnTriggerEnter(Collider other)
	{
	}

	protected virtual void OnTriggerStay(Collider other)
	{
	}
}
