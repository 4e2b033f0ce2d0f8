/*
 * Base component for enemy ships. It holds the spawn, level and attack settings that spawn code
 * fills in through the setters, and it passes all movement to a MoveState handler built by
 * SetMoveHandler or SetStreamMoveHandler. Update moves that handler each frame, and AfterSpawned
 * starts its appear move. SetMovePosition, SetBezierPosition, SetMovePattern and SetSquadronType
 * reach the handler only if it already exists, so the handler has to be created first. Firing runs
 * from EventFire to TransformAttackReady, which subclasses override; most of them end in
 * MissileTargetToPlayer or MissileTargetToFixed, which spawn missiles from missileList at
 * gunTransform.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyBaseBehavior : MonoBehaviour
{
	public GameObject missileObject;
	public Animation      animComponent;
	
	protected Vector3 AppearPosition;
	protected Vector3 DisappearPosition;
	/// <summary>
	/// Null until SetMoveHandler or SetStreamMoveHandler assigns it. Most methods here check for
	/// null, but DelayBeamChaserDisAppear and SetMissileAbility do not.
	/// </summary>
	protected MoveState MoveHandler;	
	protected float			SpawnDelayTime;

	/// <summary>
	/// Index 0 is the player-aimed missile used by MissileTargetToPlayer, and index 1 is the
	/// fixed-direction missile used by MissileTargetToFixed. SetMissileAbility writes the speed
	/// into every entry.
	/// </summary>
	public List<GameObject>	missileList = new List<GameObject>();
	public float testpos;
	public Transform gunTransform;
	/// <summary>
	/// Subclasses read 1 as aim at the player and 2 as fixed direction.
	/// </summary>
	public int AttackType;
	/// <summary>
	/// In the base MissileTargetToFixed, only the values 1, 2, 3 and 5 produce shots.
	/// </summary>
	public int AttackCount;
	public float QuickShotTime;
	public float AppearTime;

	public int EnemyMaxCount;
	public int EnemySpawnID;
	public int EnemyLevel;
	public int EnemyPrefabNum;
	
	public float EnemyBulletCount;
	
	// Move Type
	public MOVE_TYPE moveType;
	
	//! 버프가 있다면 그 버프 관련 기능을 여기서 수행한다. ex)timetravel의 time buff = shield buff
	public virtual void OnBuffShield()
	{
		
	}
	
	public void SetMissileType(int type, int count){
		AttackType = type;
		AttackCount = count;
	}
	
	public void SetQuickShotTime(float mQuickShotTime)
	{
		QuickShotTime = mQuickShotTime;
	}
	
	public float GetQuickShotTime()
	{
		return QuickShotTime;
	}
	
	public void SetAppearTime(float mAppearTime)
	{
		AppearTime = mAppearTime;
	}
	
	public float GetAppearTime()
	{
		return AppearTime;
	}
	
	public void SetEnemyMaxCount(int mEnemyMaxCount)
	{
		EnemyMaxCount = mEnemyMaxCount;
	}
	
	public int GetEnemyMaxCount()
	{
		return EnemyMaxCount;
	}
	
	public void SetEnemySpawnID(int mSpawnID)
	{
		EnemySpawnID = mSpawnID;
	}
	
	public int GetEnemySpawnID()
	{
		return EnemySpawnID;
	}
	
	public void SetEnemyLevel(int level)
	{
		EnemyLevel = level;	
	}
	
	public int GetEnemyLevel()
	{
		return EnemyLevel;	
	}
	
	public void SetEnemyPrefabNum(int num)
	{
		EnemyPrefabNum = num;	
	}
	
	public int GetEnemyPrefabNum()
	{
		return EnemyPrefabNum;	
	}
	
	public MoveState GetMoveHandler()
	{
		return MoveHandler;
	}
	
	public void SetMoveType(MOVE_TYPE type)
	{
		moveType = type;	
	}
	
	/// <summary>
	/// Calls the handler with no null check, so it needs a handler to be set.
	/// </summary>
	public void DelayBeamChaserDisAppear()
	{
		// Beam Chaser 에서만 쓰는 특이한 BehaviorTree에서 사용
		MoveHandler.DelayBeamChaserDisAppear();
	}
	
	/// <summary>
	/// Runs through Invoke by name from SetStreamMoveHandler, so the method name must stay the same
	/// as that string.
	/// </summary>
	public void StreamDelayMove()
	{
		if(MoveHandler != null)
		{
			MoveHandler.DelayBeeMoveToAppear();
		}
	}
	
	/// <summary>
	/// BeeLine and NONE use the beeline delayed appear, and Bezier uses the bezier one. Any other
	/// move type, or a missing handler, does nothing.
	/// </summary>
	public void DelayMoveFunc()
	{
		if(MoveHandler != null)
		{
			if(moveType == MOVE_TYPE.MOVE_TYPE_BEELINE || moveType == MOVE_TYPE.MOVE_TYPE_NONE)
			{
				MoveHandler.DelayBeeMoveToAppear();	
			}
			else if(moveType == MOVE_TYPE.MOVE_TYPE_BEZIER)
			{
				MoveHandler.DelayBezierMoveToAppear();
			}
		}
	}
	
    public virtual void Start() {
    }

    public virtual void Update() {
		if(MoveHandler != null)
		{		
			// smoothDeltaTime smooths frame spikes, so a single slow frame does not make the enemy
			// jump.
			MoveHandler.MoveTo(Time.smoothDeltaTime);	
		}
	}
	
	/// <summary>
	/// Fires only when the scene is not the tutorial scene and the player's game info allows enemy
	/// shots.
	/// </summary>
	public void EventFire()
	{
		// 튜토리얼에서는 정지!
		if(Application.loadedLevelName == "TutorialGameScene")
			return;
		
		if(Global.PlayerInfo.GameInfo.EnemyShotBullet)
		{
			TransformAttackReady();
		}
	}
	
    public virtual void AfterSpawned() {
		if(MoveHandler != null)
		{
			// The appear state is set before MoveToAppear starts the move.
			MoveHandler.SetAppearState(true);
			MoveHandler.MoveToAppear();
		}
    }
	
	public Vector3 GetAppearPosition()
	{
		return AppearPosition;	
	}
	
	public Vector3 GetDisappearPosition()
	{
		return DisappearPosition;	
	}
	
	/// <summary>
	/// The positions are always stored on this object. They are passed to the handler only if it
	/// already exists when this is called.
	/// </summary>
	public virtual void SetMovePosition(Vector3 Appear, Vector3 Disappear)
	{
		AppearPosition = Appear;
		DisappearPosition = Disappear;
		
		if(MoveHandler != null)
		{
			MoveHandler.SetAppearPosition(AppearPosition);
			MoveHandler.SetDisAppearPosition(DisappearPosition);
		}
	}
	
	public virtual void SetBezierPosition(Vector2[] Position)
	{
		if(MoveHandler != null)
		{
			MoveHandler.SetBezierPosition(Position);
		}
	}
	
	public void SetMovePattern(SPAWNPOSITION_PATTERN Pattern, int Index)
	{
		if(MoveHandler != null)
			MoveHandler.SetMovePattern(Pattern, Index);
	}

	public void SetSquadronType(SQUADRON_TYPE type)
	{
		if(MoveHandler != null)
			MoveHandler.SetSquadronType(type);
	}

	public void DespawnSelf()
	{
		SpawnEnemyMgr.Get.SweepMgr.DeleteEnemySweepItem(EnemySpawnID);
		Global.PrefabMgr.EnemyDespawn(this.gameObject);
	}
	
	/// <summary>
	/// PlayAnim plays the clip whose name is the enum name, so Attack_ReadyBack plays a clip named
	/// "Attack_ReadyBack". Clip names must match these names exactly.
	/// </summary>
	public enum AnimationSet
	{
		Idle = 0,
		Attack_Ready = 1,
		Attack_Gun = 2,
		Attack_ReadyBack = 3,
		Attack_Laser = 4,
	}
	
	public void PlayAnim(AnimationSet Seq)
	{
		if(animComponent != null)
		{
			animComponent.Play(Seq.ToString ());
		}
	}
	
	/// <summary>
	/// Always builds a MoveTopBeeLineStream handler, whatever the pattern. It then applies the
	/// positions, asks the handler for a delay based on the index and spawn ID, and calls
	/// StreamDelayMove after that many seconds.
	/// </summary>
	public void SetStreamMoveHandler(Vector3 AppearPosition, Vector3 DisAppearPosition, int index, int SpawnID)
	{
		//TopBeeLine에서 군집기체.. 짜증나는 레벨 기획을 반영하여...
		MoveHandler = new MoveTopBeeLineStream (this);
		SetMovePosition (AppearPosition, DisAppearPosition);
		if(MoveHandler != null)
		{
			float SpawningTime = MoveHandler.SetStreamDelayTime(index, SpawnID);
			Invoke("StreamDelayMove", SpawningTime);
		}
	}
	
	/// <summary>
	/// Chooses the handler class from the move type, then the spawn pattern, then the squadron
	/// type. A type-and-pattern pair with no branch leaves MoveHandler as it was, which may still
	/// be null.
	/// </summary>
	public void SetMoveHandler(SPAWNPOSITION_PATTERN Pattern, MOVE_TYPE MoveType, SQUADRON_TYPE SpawnType)
	{
		switch(MoveType)
		{
		case MOVE_TYPE.MOVE_TYPE_NONE:
			if(Pattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP)
			{
				MoveHandler = new MoveTopBeeLineBrokenPlan(this);
			}
			else if(Pattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_SUPPLYFORM||
					Pattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_ESCORT_B)
			{
				MoveHandler = new MoveSupplyFormAppear(this);
			}
			break;
			
		case MOVE_TYPE.MOVE_TYPE_BEELINE:
			//BeeLine
			if(Pattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP)
			{
				MoveHandler = new MoveTopBeeLine(this);
			}
			else if(Pattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_LEFT || 
				Pattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_RIGHT)
			{
				// The listed formation types get the side "Appear" variant. Every other squadron
				// type gets the plain side beeline.
				switch(SpawnType)
				{
				case SQUADRON_TYPE.SQUADRON_TYPE_HORIZONTAL:
				case SQUADRON_TYPE.SQUADRON_TYPE_DIAMOND:
				case SQUADRON_TYPE.SQUADRON_TYPE_SHAPEW:
				case SQUADRON_TYPE.SQUADRON_TYPE_SHAPEM:
				case SQUADRON_TYPE.SQUADRON_TYPE_GROUPM:
				case SQUADRON_TYPE.SQUADRON_TYPE_GROUPW:
					MoveHandler = new MoveSideBeeLineAppear(this);
					break;
					
				default:
					MoveHandler = new MoveSideBeeLine(this);
					break;
				}				
			}
			else if(Pattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_GUARDMACHINE)
			{
				MoveHandler = new MoveSideBeeLineGuardMachine(this);
			}
			else if(Pattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_BEAMCHASER)
			{
				MoveHandler = new MoveSideBeeLineBeamChaser(this);	
			}
			else if(Pattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TURTLE)
			{
				MoveHandler = new MoveSideBeeLineTurtle(this);
			}
			break;
			
		case MOVE_TYPE.MOVE_TYPE_BEZIER:
			
			//Bezier
			if(Pattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP)
			{
				MoveHandler = new MoveTopBezier(this);
			}
			else if(Pattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_DRON)
			{
				MoveHandler = new MoveTopBezierAppear(this);
			}			
			else if(Pattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_LEFT || 
				Pattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_RIGHT)
			{		
				switch(SpawnType)
				{
				case SQUADRON_TYPE.SQUADRON_TYPE_HORIZONTAL:
				case SQUADRON_TYPE.SQUADRON_TYPE_DIAMOND:
				case SQUADRON_TYPE.SQUADRON_TYPE_SHAPEW:
				case SQUADRON_TYPE.SQUADRON_TYPE_SHAPEM:
				case SQUADRON_TYPE.SQUADRON_TYPE_GROUPM:
				case SQUADRON_TYPE.SQUADRON_TYPE_GROUPW:
					MoveHandler = new MoveSideBezierAppear(this);
					break;
					
				default:
					MoveHandler = new MoveSideBezier(this);
					break;
				}
			}
			break;
			
		// Any move type outside NONE, BEELINE and BEZIER falls back to a plain MoveBeeLine,
		// whatever the pattern.
		default:
			MoveHandler = new MoveBeeLine(this);
			break;
		}
	}
	
	public virtual void MoveToDisappearPos(){
		if(MoveHandler != null)
		{
			MoveHandler.MoveToDisAppear();
		}
	}

	public virtual void TransformAttackReady() { }
	
	public virtual void MoveToAppearPos() { }
	
	public virtual void FireReady() { }
	
	public virtual void FireRocket() { }
	
	/// <summary>
	/// Spawns AttackCount missiles from missileList[0] at the gun, each turned 180° about Y with
	/// damage 1. An AttackCount of 0 spawns none, but the animation still plays.
	/// </summary>
	public virtual void MissileTargetToPlayer()
	{
		for(int Count = 0; Count < AttackCount; Count++)
		{
			GameObject InstanceObject = Global.PrefabMgr.EnemySpawn(missileList[0].transform);
			InstanceObject.transform.position = gunTransform.transform.position;
			InstanceObject.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
			InstanceObject.GetComponent<DamageInfo>().damage = 1;
			
            InstanceObject.BroadcastMessage("AfterSpawned");
		}
		
		PlayAnim(AnimationSet.Attack_ReadyBack);
	}
	
	/// <summary>
	/// Uses missileList[1] and passes a sideways offset to each missile's AfterSpawned. Counts
	/// other than 1, 2, 3 and 5 spawn nothing and play no animation.
	/// </summary>
	public virtual void MissileTargetToFixed()
	{
		if(AttackCount == 1)	//정면샷
		{
			GameObject InstanceObject = Global.PrefabMgr.EnemySpawn(missileList[1].transform);
			InstanceObject.transform.position = gunTransform.transform.position;
			InstanceObject.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
			
			InstanceObject.GetComponent<DamageInfo>().damage = 1;
            InstanceObject.BroadcastMessage("AfterSpawned", 0f);
			
			PlayAnim(AnimationSet.Attack_ReadyBack);
		}
		else if(AttackCount == 2)	//2발사격
		{
			// Post takes only the values -1 and 1, which gives offsets of -0.5 and 0.5.
			for(int Post = -1; Post < 2; Post += 2)
			{
				GameObject InstanceObject = Global.PrefabMgr.EnemySpawn(missileList[1].transform);
				InstanceObject.transform.position = gunTransform.transform.position;
				InstanceObject.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
				
				InstanceObject.GetComponent<DamageInfo>().damage = 1;
	            InstanceObject.BroadcastMessage("AfterSpawned", Post * 0.5f);
			}
			
			PlayAnim(AnimationSet.Attack_ReadyBack);			
		}
		else if(AttackCount == 3)	//3발사격
		{
			// Post runs -1, 0, 1, which gives offsets of -0.5, 0 and 0.5.
			for(int Post = -1; Post < 2; Post++)
			{
				GameObject InstanceObject = Global.PrefabMgr.EnemySpawn(missileList[1].transform);
				InstanceObject.transform.position = gunTransform.transform.position;
				InstanceObject.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
				
				InstanceObject.GetComponent<DamageInfo>().damage = 1;
	            InstanceObject.BroadcastMessage("AfterSpawned", Post * 0.5f);
			}
			
			PlayAnim(AnimationSet.Attack_ReadyBack);
		}
		else if(AttackCount == 5)	//5발사격
		{
			// Post runs -2 to 2, which gives offsets of -1, -0.5, 0, 0.5 and 1.
			for(int Post = -2; Post <= 2; Post++)
			{
				GameObject InstanceObject = Global.PrefabMgr.EnemySpawn(missileList[1].transform);
				InstanceObject.transform.position = gunTransform.transform.position;
				InstanceObject.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
				
				InstanceObject.GetComponent<DamageInfo>().damage = 1;
	            InstanceObject.BroadcastMessage("AfterSpawned", Post * 0.5f);
			}
			
			PlayAnim(AnimationSet.Attack_ReadyBack);
		}
	}
	
	/// <summary>
	/// Writes the shot speed into the EnemyMissileBehavior of every object in missileList. A zero
	/// attack start returns before the delays are touched, so the handler keeps its current timing.
	/// </summary>
	public void SetMissileAbility(float mShotSpeed, float mAttackStart, float mAttackCool)
	{
		// 미사일 정보 셋팅!
		if(missileList.Count != 0)
		{
			for(int i=0; i<missileList.Count; ++i)		
			{
				missileList[i].GetComponent<EnemyMissileBehavior>().missileSpeed = mShotSpeed;
			}
		}
		
		// 패턴의 경우
		if(mAttackStart == 0f)
			return;	
		
		// The integer Random.Range leaves out its upper bound, so this gives 0 to 5 tenths, or 0.0
		// to 0.5 seconds.
		float addRandom = UnityEngine.Random.Range(0, 6) * 0.1f;
		// Example: an attack start of 150 with a random 0.3 gives a first-shot delay of 1.5 + 0.3
		// = 1.8 s. An attack cool of 200 sets a 2.0 s fire delay.
		MoveHandler.StartFireDelayTime = (mAttackStart / 100.0f) + addRandom;
		
		MoveHandler.SetFireDelayTime(mAttackCool / 100.0f);
	}
}
