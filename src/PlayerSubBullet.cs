using UnityEngine;

// 서브 무기의 총알: SubWeaponEquip이 쏠 때 정해 준 값(ShotType, 개수, 피해...)을 가지고 앞으로 날아간다.
// 피해는 ShotDamage (DamageInfo), 에너미에 맞으면 사라진다. BulletVisual은 레벨별 모양 (SubWeaponEquip.VisualChange).
public class PlayerSubBullet : BulletBase
{
	public string ShotType;
	public int ShotBulletCount;
	public int ShotDamage;
	public float ShotColliderSize;
	public int ShotIndex;
	public GameObject[] BulletVisual;
	public float speed = 600.0f;

	protected override void Start()
	{
		Init();
		GetComponent<DamageInfo>().damage = ShotDamage;
	}

	protected override void Update()
	{
		transform.position += dir * speed * Time.smoothDeltaTime;
		base.Update();
	}

	protected override void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Enemy"))
		{
			Global.PrefabMgr.Despawn(gameObject);
		}
	}
}
