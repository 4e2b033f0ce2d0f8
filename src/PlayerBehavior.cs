using UnityEngine;

// 플레이어 기체: 조종(controlOn)이 켜져 있으면 손가락을 따라 월드 영역 안에서 움직이고, 총(bulletOn)이 켜져 있으면
// fireInterval마다 주무기(bullet: MissileBullet, 빔은 BeamObject)를 쏜다. 나오면 STATE_PLAY(OnPlayerPlay), 파괴되면 STATE_DEAD(OnPlayerDied:
// 웨이브가 멈추고 PlayerDirection이 파괴 연출 뒤 컨티뉴 창을 연다). 보조무기(SubWeaponEquip)는 STATE_PLAY에서만 쏜다.
// 화면은 월드 영역을 그대로 비춘다: 화면의 (0,0)~(Screen.width,Screen.height)가 영역의 왼쪽 아래~오른쪽 위.
public class PlayerBehavior : MonoBehaviour
{
	public enum PLAY_STATE
	{
		STATE_PLAY,
		STATE_DEAD,
	}

	public MAIN_PLANE_TYPE planeType;
	public GameObject bullet;
	public Transform gunPos;
	public float fireInterval = 0.2f;
	public float moveSpeed = 600.0f;		// 초당
	public bool controlOn = true;			// 튜토리얼: PlayerControl
	public bool bulletOn = true;			// 튜토리얼: PlayerBullet

	public PLAY_STATE State { get; private set; }

	private float m_fireTime;
	private GameObject m_infiniteShot;		// 빔은 하나만: 다음 것을 쏠 때 지운다

	// 새 기체가 나오면 파괴된 기체는 교대하고 나간다 (PlayerDirection.SuccessTagPlayer): 그 기체의 파괴 연출은 더 듣지 않는다
	void Start()
	{
		foreach(GameObject ship in GameObject.FindGameObjectsWithTag("Player"))
		{
			if(ship != gameObject)
			{
				Global.PlayerInfo.GameInfo.OnPlayerDied -= ship.GetComponent<PlayerDirection>().DestroyPlayer;
				ship.SendMessage("SuccessTagPlayer", SendMessageOptions.DontRequireReceiver);
			}
		}
		SetState(PLAY_STATE.STATE_PLAY);
	}

	public void SetState(PLAY_STATE state)
	{
		State = state;
		SubWeaponEquip sub = GetComponent<SubWeaponEquip>();
		sub.enabled = (state == PLAY_STATE.STATE_PLAY);
		sub.CancelInvoke();
		GameInfo info = Global.PlayerInfo.GameInfo;
		GameInfo.GameEvent gameEvent = (state == PLAY_STATE.STATE_DEAD) ? info.OnPlayerDied : info.OnPlayerPlay;
		if(null != gameEvent)
		{
			gameEvent();
		}
	}

	void Update()
	{
		if(State == PLAY_STATE.STATE_DEAD)
		{
			return;
		}

		if(controlOn && Input.touchCount > 0)
		{
			Follow(Input.GetTouch(0).position);
		}

		m_fireTime -= Time.deltaTime;
		if(bulletOn && m_fireTime <= 0.0f)
		{
			Fire();
			m_fireTime = fireInterval;
		}
	}

	// 손가락이 가리키는 영역의 자리로, 초당 moveSpeed까지
	void Follow(Vector2 screenPos)
	{
		Bounds bound = Global.WorldBound.GetBound();
		Vector3 target = new Vector3(
			Mathf.Clamp(bound.min.x + screenPos.x / Screen.width * bound.size.x, bound.min.x, bound.max.x),
			transform.position.y,
			Mathf.Clamp(bound.min.z + screenPos.y / Screen.height * bound.size.z, bound.min.z, bound.max.z));
		Vector3 move = target - transform.position;
		float step = moveSpeed * Time.deltaTime;
		transform.position += (move.magnitude > step) ? move.normalized * step : move;
	}

	void Fire()
	{
		if(null != m_infiniteShot)
		{
			Global.PrefabMgr.Despawn(m_infiniteShot);
		}
		GameObject shot = Global.PrefabMgr.Spawn(bullet, gunPos.position, Quaternion.identity);
		m_infiniteShot = shot.GetComponent<BulletBase>().IsInfinite ? shot : null;
	}
}
