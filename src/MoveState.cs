/*
 * Holds one enemy's path parameters and wraps iTween tweens for subclasses, which choose the route
 * by overriding MoveToAppear, MoveTo and the pattern setters. Appearing and disappearing both call
 * StartFire, which schedules shooting only once per state, so a ship that started firing on
 * arrival keeps the same rhythm when it leaves.
 */
using UnityEngine;
using System.Collections;

// 에너미 이동 상태의 기본: 등장 위치, 퇴장 위치, 지연 시간, 발사 타이머를 가지고,
// 이동은 iTween으로 하고 끝나면 Owner에게 메시지를 보낸다.
public class MoveState
{
	protected EnemyBaseBehavior Owner;
	protected Vector3 AppearPosition;
	protected Vector3 DisappearPosition;
	protected SQUADRON_TYPE SquadronType;
	protected bool bStateMove;
	protected bool bStateAppear;
	protected float MoveDelayTime;
	protected float MoveSpeed = 300.0f;
	protected float FireDelayTime;
	public float StartFireDelayTime;

	/// <summary>
	/// Seconds between the starts of consecutive formation members.
	/// </summary>
	protected float SpawnIntervalTime = 0.3f;
	Vector3 m_lastPosition;
	bool m_firing;

	public MoveState(EnemyBaseBehavior Behavior)
	{
		Owner = Behavior;
		// Seeded with the spawn position, so the first UpdateAppearRotation measures real movement
		// only.
		m_lastPosition = Owner.transform.position;
	}

	public virtual void MoveTo(float DeltaTime)
	{
	}

	// 등장: 이동을 시작하고 발사 타이머를 건다
	public virtual void MoveToAppear()
	{
		bStateMove = true;
		StartFire();
	}

	// 퇴장: 편대 자리에서 떠나며 쏘기 시작한다 (이미 쏘고 있으면 그대로)
	public virtual void MoveToDisAppear()
	{
		StartFire();
		// A linear tween at MoveSpeed; on arrival the owner receives DespawnSelf.
		MoveToSpeed(Owner.gameObject, DisappearPosition, MoveSpeed, "DespawnSelf");
	}

	public virtual void DelayBeeMoveToAppear()
	{
		// A one-second eased tween to AppearPosition, after which the owner receives
		// MoveToDisappearPos.
		DirectionMoveToTime(Owner.gameObject, AppearPosition, AppearPosition - Owner.transform.position, 1.0f, "MoveToDisappearPos");
	}

	// 등장 위치까지 1초 동안 날아간 뒤 곡선을 시작한다
	public virtual void DelayBezierMoveToAppear()
	{
		iTween.MoveTo(Owner.gameObject, iTween.Hash("position", AppearPosition, "time", 1.0f, "easetype", "easeInOutQuad"));
		MoveDelayTime = 1.0f;
		bStateMove = true;
		StartFire();
	}

	public virtual void DelayBeamChaserDisAppear()
	{
		MoveToDisAppear();
	}

	// 플레이어 쪽으로 몸을 돌린다
	public virtual void AngleRotate()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if(player == null)
		{
			return;
		}
		Vector3 to = player.transform.position - Owner.transform.position;
		// Only the yaw of the look direction is kept, so the ship turns flat around Y even when
		// the player sits at another height.
		Quaternion rot = Quaternion.AngleAxis(Quaternion.LookRotation(to.normalized, Vector3.up).eulerAngles.y, Vector3.up);
		// Eases toward the target instead of snapping: at 60 fps the factor is about 2/60, roughly
		// 3% of the remaining angle per frame.
		Owner.transform.rotation = Quaternion.Slerp(Owner.transform.rotation, rot, Time.smoothDeltaTime * 2);
	}

	// 움직이는 방향으로 기체를 돌린다
	public virtual void UpdateAppearRotation()
	{
		Vector3 move = Owner.transform.position - m_lastPosition;
		m_lastPosition = Owner.transform.position;
		// Movement under 0.01 units (squared 0.0001) keeps the heading, so a near-zero step does
		// not swing the ship.
		if(move.sqrMagnitude < 0.0001f)
		{
			return;
		}
		// Atan2(x, z) measures heading from +Z: moving along +X gives 90 degrees.
		Quaternion rot = Quaternion.AngleAxis(Mathf.Atan2(move.x, move.z) * Mathf.Rad2Deg, Vector3.up);
		Owner.transform.rotation = Quaternion.Slerp(Owner.transform.rotation, rot, Time.smoothDeltaTime * 5.0f);
	}

	public virtual void SetAppearPosition(Vector3 Position)
	{
		AppearPosition = Position;
	}

	public virtual void SetDisAppearPosition(Vector3 Position)
	{
		DisappearPosition = Position;
	}

	public Vector3 GetDisAppearPosition()
	{
		return DisappearPosition;
	}

	public virtual void SetMovePattern(SPAWNPOSITION_PATTERN Pattern, int Index)
	{
	}

	// 편대의 순서대로 조금씩 늦게 출발한다
	public virtual void SetDelayTime(int SpawnIndex)
	{
		// The delay cycles every five members: SpawnIndex 7 waits (7 % 5) * 0.3 = 0.6 seconds.
		MoveDelayTime = (SpawnIndex % 5) * SpawnIntervalTime;
	}

	public virtual void SetBezierPosition(Vector2[] Position)
	{
	}

	public void SetAppearState(bool State)
	{
		bStateAppear = State;
	}

	public void SetSquadronType(SQUADRON_TYPE Type)
	{
		SquadronType = Type;
	}

	public float SetStreamDelayTime(int Index, int SpawnID)
	{
		// Returns the delay without storing it and with no wrap: Index 7 gives 7 * 0.3 = 2.1
		// seconds.
		return Index * SpawnIntervalTime;
	}

	public void SetFireDelayTime(float DelayTime)
	{
		FireDelayTime = DelayTime;
	}

	public void SetSpeed(float Speed)
	{
		MoveSpeed = Speed;
	}

	public void SetbStateMove(bool State)
	{
		bStateMove = State;
	}

	protected void StartFire()
	{
		// Both delays must be positive, so a zero FireDelayTime leaves the enemy silent; m_firing
		// makes later calls keep the first schedule.
		if(StartFireDelayTime > 0.0f && FireDelayTime > 0.0f && !m_firing)
		{
			m_firing = true;
			// The owner's EventFire runs by name after StartFireDelayTime, then every
			// FireDelayTime seconds until it is cancelled on the owner.
			Owner.InvokeRepeating("EventFire", StartFireDelayTime, FireDelayTime);
		}
	}

	protected void MoveToSpeed(GameObject Target, Vector3 Position, float Speed, string CompleteMessage)
	{
		// A speed-based tween lasts distance over speed: 600 units at 300 takes 2 seconds.
		iTween.MoveTo(Target, iTween.Hash("position", Position, "speed", Speed, "easetype", "linear", "oncomplete", CompleteMessage));
	}

	protected void DirectionMoveToTime(GameObject Target, Vector3 Position, Vector3 Direction, float MoveTime, string CompleteMessage)
	{
		iTween.MoveTo(Target, iTween.Hash("position", Position, "time", MoveTime, "easetype", "easeInOutQuad", "oncomplete", CompleteMessage));
	}
}
