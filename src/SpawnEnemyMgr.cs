/*
 * Runs timed enemy waves from the enemy-appear data table and sets up each spawned enemy. Each
 * frame, Update calls SpawnRoutine, which waits until the current entry's spawn time, passes the
 * entry to SpawnEnemy, then moves CurrentSpawnIndex to the next entry and wraps back to 1 after
 * the last one. An entry holds three groups of five enemy slots. For each group,
 * SpawnEnemyForIndex or SpawnDron chooses a spawn pattern, spawn location, exit point and Bezier
 * control points, and Spawn maps each enemy ID to a prefab and hands it to CreateGameObject to
 * configure. DisAppearPosition, BezierPosition, the two random index arrays and
 * SpawnIndexEnemyMaxCount are shared scratch fields: one call writes them and the next reads them,
 * so the order of calls within a group matters. Spawning stops while the player is dead, in the
 * tutorial scene, in stream mode, or while the boss spawner reports its boss has appeared.
 */
using UnityEngine;

public class SpawnEnemyMgr : MonoBehaviour {

	/// <summary>
	/// 스폰할 에너미의 프리팹
	/// </summary>
	public GameObject BrokenPlaneObject;
	/// <summary>
	/// Guard machines and the types listed after them are instantiated from these fields in Spawn.
	/// Broken planes and both rider kinds take their prefab from the preloader arrays through
	/// GetEnemyPrefabIndex instead.
	/// </summary>
	public GameObject GuardMachineObject;
	public GameObject BeamChaserObject;
	public GameObject ShorkMissileObject;
	public GameObject BonusMissileObject;
	public GameObject PowerUpRiderObject;
	public GameObject DronObject;
	public GameObject TurtleObject;
	public GameObject SupplyShipObject;
	public GameObject EscortAObject;
	public GameObject EscortBObject;

	/// <summary>
	/// 몬스터 위치 테이블 인덱스
	/// </summary>
	public int AppearTableIndex;
	/// <summary>
	/// The table entry waiting to spawn next. While it is null, SpawnRoutine does nothing.
	/// </summary>
	private QDataEnemyAppear AppearData;
	
	/// <summary>
	/// 에너미 스폰 위치 테이블.
	/// 이 게임에서는 총 다섯가지 패턴의 스폰 위치가 언급된다.
	/// Top, Left, Right, All Random, Left/Right Random
	/// </summary>
	public SpawnPositionTable SpawnTable;
	public EnemySweep SweepMgr;
	/// <summary>
	/// Start replaces this with a new instance, so a value set in the inspector does not survive
	/// into play.
	/// </summary>
	public SpawnEnemyBossSkill SpawnBossSkill;
	/// <summary>
	/// Found by name only when the loaded scene is MainGameScene. SpawnRoutine, JumpStage1 and
	/// SpawnMiddleBossEnemy all read it through GetComponent.
	/// </summary>
	private GameObject mBossSpawner;
	/// <summary>
	/// Seconds counted since the last entry was spawned. It is compared against the entry's
	/// SpawnTime converted to seconds.
	/// </summary>
	private float SpawnDeltaTime;
	private float SpawnIgnoreTime = 0.0f;

	/// <summary>
	/// Assigned in Start, so Get returns null before any instance has started and returns the most
	/// recently started instance after that.
	/// </summary>
	private static SpawnEnemyMgr m_instance = null;

	/// <summary>
	/// 현재 맵의 에너미 스폰 위치를 가져옵니다.
	/// </summary>
	public static SpawnEnemyMgr Get {
		get { return m_instance; }
	}

	/// <summary>
	/// 현재 스폰 인덱스
	/// 각 스테이지마다 스폰 순서가 달라진다(Ex> GameData\X1-1\SpawnEnemyData 테이블 참고)
	/// 스폰 인덱스가 끝나면 다시 1로 돌아온다.
	/// </summary>
	public int CurrentSpawnIndex;
	/// <summary>
	/// Row count of the enemy-appear table. When CurrentSpawnIndex reaches this value, the next
	/// index wraps to 1.
	/// </summary>
	private int SpawnMaxCount;
	/// <summary>
	/// Number of non-zero enemy slots in the entry being spawned, tripled for drone entries. It is
	/// passed to every enemy and to SetRandomIndex, and SpawnRoutine resets it to 0 after each
	/// entry.
	/// </summary>
	private int SpawnIndexEnemyMaxCount;
	/// <summary>
	/// The last exit point computed. Several SetDisAppearPosition branches return it unchanged, so
	/// a group can inherit the exit point of the previous group or entry.
	/// </summary>
	private Vector3 DisAppearPosition;
	/// <summary>
	/// Pattern resolved for the group being spawned. Random patterns are resolved once here and
	/// then shared by every enemy in that group.
	/// </summary>
	private SPAWNPOSITION_PATTERN SpawnPositionPattern;

	void OnSpawnEnemy(){
		// Hooked to OnPlayerPlay in Start, so spawning resumes when play starts.
		isPlayerDied = false;
	}

	void OffSpawnEnemy(){
		// Hooked to OnPlayerDied, so Update stops the spawn timer and the test triggers while the
		// player is dead.
		isPlayerDied = true;
	}

	// Use this for initialization
	void Start () {
		Global.PlayerInfo.GameInfo.OnPlayerPlay += OnSpawnEnemy;
		Global.PlayerInfo.GameInfo.OnPlayerDied += OffSpawnEnemy;
		AppearTableIndex = 0;
		// Both arrays have five entries to match the five slots in a group. They must exist before
		// SetRandomIndex or SetDisAppearPosition touches them.
		MissileRandomIndex = new int[5];
		BeamchaserRandomIndex = new int[5];
		m_instance = this;
		if (Application.loadedLevelName == "MainGameScene") {
			mBossSpawner = GameObject.Find ("BossSpawner");
		}
		// Spawn indices are 1-based, and the table lookups are keyed by this index.
		CurrentSpawnIndex = 1;
		SpawnTable = new SpawnPositionTable ();
		SpawnTable.InitSpawnPosition (transform);
		SpawnBossSkill = new SpawnEnemyBossSkill ();
		DataTableType tableType = QGameDataMgr.Get.GetDataTable (GAME_DATA_TYPE.eEnemyAppear);
		// The first entry is looked up with the index alone. Every later lookup also passes
		// AppearTableIndex.
		AppearData = QGameDataMgr.Get.FindEnemyAppearData (CurrentSpawnIndex);
		SpawnMaxCount = tableType.Count;
	}
	
	// Update is called once per frame
	void Update () {
		// The player-died flag is checked first, so neither test summons nor waves run while it is
		// set.
		if (isPlayerDied){
			return;
		}
		// The tutorial scene never runs waves or test summons from here.
		if (Application.loadedLevelName == "TutorialGameScene") {
			return;
		}
		TestBossSkill ();
		SpawnRoutine ();
	}

	public void JumpStage1() {
		// Forces the wave sequence to entry 30 and tells the boss spawner to pass its boss. The
		// wave timer is left as it is.
		CurrentSpawnIndex = 30;
		AppearData = QGameDataMgr.Get.FindEnemyAppearData (CurrentSpawnIndex, AppearTableIndex);
		BossSpawner bs =  mBossSpawner.GetComponent<BossSpawner> ();
		if (bs != null) {
			bs.PassBoss ();
		}
	}

	private void SpawnRoutine(){
		// All three conditions must hold each frame. While the boss has appeared, the timer
		// freezes instead of running on.
		if (AppearData != null && !mBossSpawner.GetComponent<BossSpawner> ().Appeared && !Global.PlayerInfo.GameInfo.IsStreamMode) {
			// SpawnTime is stored in hundredths of a second. For example, 250 becomes 2.5 seconds.
			float spawnTime = AppearData.SpawnTime / 100.0f;
			if (spawnTime <= SpawnDeltaTime) {
				if (SpawnEnemy (AppearData)) {
					// With 40 rows, the entry after index 40 is index 1, so the wave list loops
					// for as long as the scene runs.
					if (SpawnMaxCount == CurrentSpawnIndex) {
						CurrentSpawnIndex = 1;
						AppearData =  QGameDataMgr.Get.FindEnemyAppearData (CurrentSpawnIndex, AppearTableIndex);
					} else {
						AppearData =  QGameDataMgr.Get.FindEnemyAppearData (++CurrentSpawnIndex, AppearTableIndex);
					}
					// The timer and enemy count restart only after a spawn. The spawn time of the
					// next entry is therefore measured from this frame.
					SpawnDeltaTime = 0.0f;
					SpawnIndexEnemyMaxCount =  0;
				}
			} else {
				// Time is added only on frames that do not spawn. The frame that spawns
				// contributes nothing to the next entry's wait.
				SpawnDeltaTime += Time.smoothDeltaTime;
			} 
		}
	}

	/// <summary>
	/// This array is reused: every SetBezierPosition call overwrites both points, and Spawn passes
	/// this same array to each enemy.
	/// </summary>
	private Vector2[] BezierPosition = new Vector2[2];
	public Vector2[] SetBezierPosition(SPAWNPOSITION_PATTERN SpawnPositionPattern){
		// Each control point is picked at random inside the box spanned by spawn-table positions
		// 16 and 15. World x goes to the point's x, and world z goes to the point's y.
		BezierPosition [0].x = Random.Range (SpawnTable.GetSpawnPosition (16).x, SpawnTable.GetSpawnPosition (15).x);
		BezierPosition [0].y = Random.Range (SpawnTable.GetSpawnPosition (16).z, SpawnTable.GetSpawnPosition (15).z);
		BezierPosition [1].x = Random.Range (SpawnTable.GetSpawnPosition (16).x, SpawnTable.GetSpawnPosition (15).x);
		BezierPosition [1].y = Random.Range (SpawnTable.GetSpawnPosition (16).z, SpawnTable.GetSpawnPosition (15).z);
		return BezierPosition;
	}

	public Vector3 SetDisAppearPosition(SPAWNPOSITION_PATTERN Patten , DISAPPEAR_TYPE DisappearType, SQUADRON_TYPE SquadronType, Vector3 SpawnPosition, int Index, Vector3 mDisAppearPosition){

		// A beam chaser squadron takes the first slot that SetRandomIndex flagged with 1, marks it
		// 2 so the next beam chaser skips it, and exits at table position 2 plus that slot. If no
		// slot is flagged, it falls through to the disappear-type rules below.
		if (SquadronType == SQUADRON_TYPE.SQUADRON_TYPE_BEAMCHASER_R){
			for (int i = 0 ; i < 5 ; i++){
				if (BeamchaserRandomIndex[i] == 1){
					BeamchaserRandomIndex[i] = 2;
					return DisAppearPosition = SpawnTable.GetSpawnPosition (2 + i);
				}
			}
		}

		switch (DisappearType) {
		case DISAPPEAR_TYPE.DISAPPEAR_TYPE_NONE:
			if (SquadronType == SQUADRON_TYPE.SQUADRON_TYPE_DRON){
				// Integer Random.Range excludes the upper bound, so drones pick table positions 27
				// to 31.
				return DisAppearPosition = SpawnTable.GetSpawnPosition (Random.Range(27,32));
			}else if (SquadronType == SQUADRON_TYPE.SQUADRON_TYPE_BROKENPLANE){
				// Broken planes keep their spawn x and head straight to z equal to -300.
				return DisAppearPosition = new Vector3 (SpawnPosition.x, 0, -300.0f);
			}
			switch (Patten){
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_GUARDMACHINE:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_BEAMCHASER:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TURTLE:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_SUPPLYFORM:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_ESCORT_B:
				// Index is the absolute slot number from SpawnEnemyForIndex, so slot 6 of group 1
				// exits at table position 8.
				return DisAppearPosition = SpawnTable.GetSpawnPosition (2 + Index);
			default:
				// Other patterns keep the previously stored exit point.
				return DisAppearPosition;
			}
		case DISAPPEAR_TYPE.DISAPPEAR_TYPE_ATTACK:
			switch (Patten){
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_GUARDMACHINE:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_BEAMCHASER:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TURTLE:
				// The exit side follows the spawn side. Negative x picks position 47 or 48, and
				// any other x picks 42 or 43.
				if ( SpawnPosition.x < 0.0f) {
					return DisAppearPosition = SpawnTable.GetSpawnPosition ( Random.Range(47,49));
				}else{
					return DisAppearPosition = SpawnTable.GetSpawnPosition ( Random.Range(42,44));
				}
			default:
				// Every other pattern attacks toward a random table position from 27 to 31.
				return DisAppearPosition = SpawnTable.GetSpawnPosition (Random.Range(27,32));
			}
		case DISAPPEAR_TYPE.DISAPPEAR_TYPE_EXIT:
			switch (Patten){
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP:
				// Exit targets are position 22 to 37 for top, 34 to 40 for left and 18 to 24 for
				// right, each range excluding its upper bound.
				return DisAppearPosition = SpawnTable.GetSpawnPosition (Random.Range(22,38));
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_LEFT:
				return DisAppearPosition = SpawnTable.GetSpawnPosition(Random.Range(34,41));
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_RIGHT:
				return DisAppearPosition = SpawnTable.GetSpawnPosition(Random.Range(18,25));
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_GUARDMACHINE:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_BEAMCHASER:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TURTLE:
				if ( SpawnPosition.x < 0.0f) {
					return DisAppearPosition = SpawnTable.GetSpawnPosition ( Random.Range(47,49));
				}else{
					return DisAppearPosition = SpawnTable.GetSpawnPosition ( Random.Range(42,44));
				}
			default:
				return DisAppearPosition;
			}
		default: 
			// Unlisted disappear types leave DisAppearPosition unchanged and return it.
			return DisAppearPosition;
		}
	}

	public SPAWNPOSITION_PATTERN GetSpawnPositionPattern(SPAWNPOSITION_PATTERN Patten){
		// Fixed patterns map to themselves. The two random patterns are resolved into a concrete
		// pattern value, and anything else yields NONE.
		switch(Patten){
		case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP:
			return SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP;
		case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_LEFT:
			return SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_LEFT;
		case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_RIGHT:
			return SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_RIGHT;
		case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_LEFT_RIGHT_RANDOM:
			// The int cast gives enum value 2 or 3. The all-random case below gives 1, 2 or 3.
			return (SPAWNPOSITION_PATTERN)Random.Range(2, 4);
		case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_ALL_RANDOM:
			return (SPAWNPOSITION_PATTERN)Random.Range(1, 4);
		case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_GUARDMACHINE:
			return SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_GUARDMACHINE;
		case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_BEAMCHASER:
			return SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_BEAMCHASER;
		case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TURTLE:
			return SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TURTLE;
		case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_DRON:
			return SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_DRON;
		case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_SUPPLYFORM:
			return SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_SUPPLYFORM;
		case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_ESCORT_B:
			return SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_ESCORT_B;
		default: break;
		}
		// NONE makes SpawnEnemyForIndex and SpawnDron skip the whole group.
		return SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_NONE;
	}

	private bool SpawnMiddleBossEnemy(){
		// Scans the first group's five slots for three specific enemy IDs. Each match triggers a
		// boss appearance, and the method returns true if at least one slot matched.
		bool result = false;

		for (int SpawnSqaudIndexCount = 0 ; SpawnSqaudIndexCount < 5 ; SpawnSqaudIndexCount++) {
			if (
				AppearData.Enemy[SpawnSqaudIndexCount] == 10101 ||
				AppearData.Enemy[SpawnSqaudIndexCount] == 10201 ||
				AppearData.Enemy[SpawnSqaudIndexCount] == 10301
				) {
				result = true;
				// The boss is placed in the column of table position 2 plus the slot number.
				Vector3 MiddleMonsterSpawnPos = SpawnTable.GetSpawnPosition (2 + SpawnSqaudIndexCount );
				Vector3 SpawnPosition =  mBossSpawner.transform.FindChild("Spawn Position").transform.position;
				Vector3 AppearPosition =  mBossSpawner.transform.FindChild("Appear Position").transform.position;
				// Only x is taken from the table. The spawner's own y and z are kept for both its
				// spawn and appear children.
				MiddleMonsterSpawnPos = new Vector3(MiddleMonsterSpawnPos.x, SpawnPosition.y, SpawnPosition.z); 
				mBossSpawner.transform.FindChild("Spawn Position").transform.position = MiddleMonsterSpawnPos;
				MiddleMonsterSpawnPos = new Vector3(MiddleMonsterSpawnPos.x, AppearPosition.y, AppearPosition.z); 
				mBossSpawner.transform.FindChild("Appear Position").transform.position = MiddleMonsterSpawnPos;
				mBossSpawner.GetComponent<BossSpawner> ().AppearBoss (AppearData.Enemy [SpawnSqaudIndexCount]);
				// The original child positions are restored after AppearBoss, so later boss
				// appearances use the positions set in the scene.
				mBossSpawner.transform.FindChild("Spawn Position").transform.position = SpawnPosition; 
				mBossSpawner.transform.FindChild("Appear Position").transform.position = AppearPosition;
			}
		}

		return result;
	}

	private void SpawnEnemyForIndex(int IndexCount, QDataEnemyAppear mAppearData){
		// Group IndexCount uses per-group SpawnPosition, DisappearType and AppearPattern values,
		// while its enemy IDs and MoveType come from slots IndexCount*5 to IndexCount*5+4.
		SpawnPositionPattern= GetSpawnPositionPattern((SPAWNPOSITION_PATTERN)mAppearData.SpawnPosition[IndexCount]);
		// A group-wide exit point is computed first from a zero spawn position and index 0.
		// Patterns that are not recomputed per enemy below keep this value.
		SetDisAppearPosition(SpawnPositionPattern, (DISAPPEAR_TYPE)mAppearData.DisappearType[IndexCount], (SQUADRON_TYPE)mAppearData.AppearPattern[IndexCount], new Vector3(0,0,0) , 0, DisAppearPosition);
		SetBezierPosition(SpawnPositionPattern);
		if (SpawnPositionPattern!=SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_NONE){
			// The group's base spawn location is slot 0 of the pattern. Enemies in patterns that
			// are not recomputed per enemy all spawn here.
			Vector3 SpawnPos = SpawnTable.GetSpawnLocation(SpawnPositionPattern,(SQUADRON_TYPE)mAppearData.AppearPattern[IndexCount],0);
			if ((SQUADRON_TYPE)mAppearData.AppearPattern[IndexCount] == SQUADRON_TYPE.SQUADRON_TYPE_BEAMCHASER_R || (SQUADRON_TYPE)mAppearData.AppearPattern[IndexCount] == SQUADRON_TYPE.SQUADRON_TYPE_MISSILE){
				// The flagged slots are consumed by SetDisAppearPosition for beam chasers. The
				// count covers all non-zero slots of the entry, not just this group.
				SetRandomIndex(SpawnIndexEnemyMaxCount);
			}
			// For group 2, for example, the loop visits slots 10 to 14. Slots holding 0 are
			// skipped.
			for (int SpawnSqaudIndexCount = IndexCount*5 ; SpawnSqaudIndexCount < 5+(IndexCount*5) ; SpawnSqaudIndexCount++){
				int EnemyIndex = mAppearData.Enemy[SpawnSqaudIndexCount];
				if (EnemyIndex != 0){
					// These patterns give each enemy its own Bezier points, its own spawn location
					// (indexed by slot within the group, 0 to 4) and its own exit point. The order
					// matters because the exit calculation reads the new spawn x.
					if (SpawnPositionPattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP ||
					    SpawnPositionPattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_ESCORT_B ||
					    SpawnPositionPattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_SUPPLYFORM ||
					    SpawnPositionPattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_GUARDMACHINE ||
					    SpawnPositionPattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_BEAMCHASER ||
					    SpawnPositionPattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TURTLE ){
						SetBezierPosition(SpawnPositionPattern);
						SpawnPos = SpawnTable.GetSpawnLocation(SpawnPositionPattern, (SQUADRON_TYPE)mAppearData.AppearPattern[IndexCount],SpawnSqaudIndexCount - IndexCount*5);
						SetDisAppearPosition(SpawnPositionPattern, (DISAPPEAR_TYPE)mAppearData.DisappearType[IndexCount], (SQUADRON_TYPE)mAppearData.AppearPattern[IndexCount], SpawnPos , SpawnSqaudIndexCount, DisAppearPosition);
					}
					// MoveType is read per slot, while squadron and disappear type are read per
					// group.
					Spawn(EnemyIndex, SpawnPos, SpawnSqaudIndexCount, (SQUADRON_TYPE)mAppearData.AppearPattern[IndexCount],SpawnPositionPattern, (MOVE_TYPE)mAppearData.MoveType[SpawnSqaudIndexCount],(DISAPPEAR_TYPE)mAppearData.DisappearType[IndexCount], DisAppearPosition, BezierPosition);

				}
			}
		}
	}

	private void SpawnDron(){
		// The pattern and first exit point come from group 0 alone and are shared by all three
		// groups of a drone entry.
		SpawnPositionPattern= GetSpawnPositionPattern((SPAWNPOSITION_PATTERN)AppearData.SpawnPosition[0]);
		SetDisAppearPosition(SpawnPositionPattern, (DISAPPEAR_TYPE)AppearData.DisappearType[0], (SQUADRON_TYPE)AppearData.AppearPattern[0], new Vector3(0,0,0), 0, DisAppearPosition);
		SetBezierPosition(SpawnPositionPattern);
		if (SpawnPositionPattern!=SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_NONE){
			// Only the first non-zero slot of each group is used. It is spawned five times at one
			// location, with spawn indices 0 to 4, 5 to 9 and 10 to 14 for the three groups.
			for (int i = 0 ; i < 3 ; i++){
				for (int SpawnSqaudIndexCount = 0 + i*5 ; SpawnSqaudIndexCount < 5+ i*5 ; SpawnSqaudIndexCount++){
					int EnemyIndex = AppearData.Enemy[SpawnSqaudIndexCount];
					if (EnemyIndex!=0){
						Vector3 SpawnPos = SpawnTable.GetSpawnLocation(SpawnPositionPattern,(SQUADRON_TYPE)AppearData.AppearPattern[i], SpawnSqaudIndexCount - i*5);
						for (int EnemyCount = 0 ; EnemyCount < 5 ; EnemyCount++){
							Spawn(EnemyIndex, SpawnPos, EnemyCount + (i*5), (SQUADRON_TYPE)AppearData.AppearPattern[i], SpawnPositionPattern, (MOVE_TYPE)AppearData.MoveType[SpawnSqaudIndexCount],(DISAPPEAR_TYPE)AppearData.DisappearType[i], DisAppearPosition, BezierPosition );
						}
						// After one ID has been spawned, the remaining slots of the group are
						// ignored.
						break;
					}
				}
			}
		}
	}

	public int[] MissileRandomIndex;
	public int[] BeamchaserRandomIndex;
	/// <summary>
	/// Fills both arrays with count ones at random positions: 0 means unused and 1 means assigned,
	/// and SetDisAppearPosition later sets consumed beam chaser slots to 2.
	/// </summary>
	public void SetRandomIndex(int count){
		for (int i = 0 ; i < 5 ; i++){
			BeamchaserRandomIndex[i] = 0;
			MissileRandomIndex[i] = 0; 
		}
		// A count above five leaves both arrays all zero.
		if ( count <= 5){
			for (int i = 0 ; i < count ; i++){
				// For example, count 3 gives [1,1,1,0,0] before the shuffle.
				BeamchaserRandomIndex[i] = 1;
				MissileRandomIndex[i] = 1;
			}
			for (int i = 0 ; i < 5 ; i++) {
				// Each position swaps with a random partner from 0 to 3. Both arrays get the same
				// swaps, so they always hold the same pattern.
				int random = Random.Range(0,4);
				int Temp = MissileRandomIndex[random];
				MissileRandomIndex[random] = MissileRandomIndex[i];
				MissileRandomIndex[i] = Temp;

				Temp = BeamchaserRandomIndex[random];
				BeamchaserRandomIndex[random] = BeamchaserRandomIndex[i];
				BeamchaserRandomIndex[i] = Temp;
			}
		}
	}

	
	public bool SpawnEnemy (QDataEnemyAppear mAppearData) {
		// Adds the entry's non-zero slots across all three groups to the running count.
		for (int i = 0 ; i < 15 ; i++) {
			if (mAppearData.Enemy[i] != 0){
				SpawnIndexEnemyMaxCount++;
			}
		}
		if ((SQUADRON_TYPE)mAppearData.AppearPattern[0] == SQUADRON_TYPE.SQUADRON_TYPE_DRON){
			// For example, 2 non-zero slots become a count of 6.
			SpawnIndexEnemyMaxCount *= 3;
			SpawnDron();
		}else{
			for (int IndexCount = 0 ; IndexCount < 3 ; IndexCount++){
				SpawnEnemyForIndex(IndexCount, mAppearData);
			}
		}
		// Clears the sound flag once per entry.
		isShorkMissileSoundOn = false;
		// Always reports success, so SpawnRoutine always moves on to the next entry.
		return true;
	}

	private GameObject GetEnemyPrefabIndex(int EnemyIndex){
		// Maps IDs to preloaded prefabs. The 2x0s and 2x1s share rider prefabs, the 3x0s and 3x1s
		// share rocket-rider prefabs, and unknown IDs fall back to Rider[0].
		switch (EnemyIndex){
		case 101:
		case 102:
		case 103:
		case 104:
		case 105:
			// Integer Random.Range(0, 3) picks one of the first three floating prefabs.
			return Global.PrefabMgr.preloader.floating[UnityEngine.Random.Range(0, 3)];
		
		// 직진 자폭기
		case 299:
		case 201:
		case 211:
			return Global.PrefabMgr.preloader.Rider[0]; 
		case 202:
		case 212:
			return Global.PrefabMgr.preloader.Rider[1]; 
		case 203:
		case 213:
			return Global.PrefabMgr.preloader.Rider[2];  
		case 204:
		case 214:
			return Global.PrefabMgr.preloader.Rider[3]; 
		case 205:
		case 206:
		case 215:
		case 216:
			return Global.PrefabMgr.preloader.Rider[4]; 
		case 207:
		case 208:
		case 217:
		case 218:
			return Global.PrefabMgr.preloader.Rider[5];  

		// 로켓 자폭기
		case 301:
		case 311:
			return Global.PrefabMgr.preloader.RocketRider[0]; 
		case 302:
		case 312:
			return Global.PrefabMgr.preloader.RocketRider[1]; 
		case 303:
		case 313:
			return Global.PrefabMgr.preloader.RocketRider[2]; 
		case 304:
		case 314:
			return Global.PrefabMgr.preloader.RocketRider[3]; 
		case 305:
		case 306:
		case 315:
		case 316:
			return Global.PrefabMgr.preloader.RocketRider[4]; 
		case 307:
		case 308:
		case 317:
		case 318:
			return Global.PrefabMgr.preloader.RocketRider[5];  
		default:
			return Global.PrefabMgr.preloader.Rider[0];
		}
	}
	
	/// <summary>
	/// 에너미 인덱스에 맞는 에너미를 스폰한다.
	/// </summary>
	/// <returns>The spawned object.</returns>
	public GameObject Spawn(int EnemyIndex,Vector3 SpawnPosision, int SpawnIndex, SQUADRON_TYPE SpawnType, SPAWNPOSITION_PATTERN SpawnPositionPattern ,MOVE_TYPE MoveType, DISAPPEAR_TYPE DisappearType, Vector3 mDisAppearPos, Vector2[] mBezierPos){
		// Most enemies are turned 180 degrees about the y axis.
		Quaternion ZeroRotation = Quaternion.AngleAxis(180.0f, new Vector3(0,1,0));
		
		// EnemyIndex == > EnemyID 값	
		QDataEnemyAbility mEnemyData = GetEnemyAbility (EnemyIndex);
		
		// The prefab choice follows EnemyType from the ability data, not the raw ID. The ID only
		// picks among rider and floating variants.
		switch ((SPAWN_ENEMY_TYPE)mEnemyData.EnemyType){
		case SPAWN_ENEMY_TYPE.ENEMY_TYPE_BROKENPLANE:
			// An angle of 0 gives no rotation, so broken planes keep the prefab's orientation.
			Quaternion mZeroRotation = Quaternion.AngleAxis(0.0f , new Vector3(0,0,0));
			GameObject SpawnedObject = Global.PrefabMgr.EnemySpawn (GetEnemyPrefabIndex(EnemyIndex).transform);
			CreateGameObject(mEnemyData, SpawnedObject, SpawnPosision,mZeroRotation, SpawnIndex, SpawnType, SpawnPositionPattern, MoveType, mDisAppearPos, mBezierPos);
			return SpawnedObject ;
		case SPAWN_ENEMY_TYPE.ENEMY_TYPE_RIDER:
			SpawnedObject = Global.PrefabMgr.EnemySpawn (GetEnemyPrefabIndex(EnemyIndex).transform);
			CreateGameObject(mEnemyData, SpawnedObject, SpawnPosision,ZeroRotation, SpawnIndex, SpawnType, SpawnPositionPattern, MoveType, mDisAppearPos, mBezierPos);
			return SpawnedObject ;
		case SPAWN_ENEMY_TYPE.ENEMY_TYPE_ROCKET_RIDER:
			SpawnedObject = Global.PrefabMgr.EnemySpawn (GetEnemyPrefabIndex(EnemyIndex).transform);
			CreateGameObject(mEnemyData, SpawnedObject, SpawnPosision,ZeroRotation, SpawnIndex, SpawnType, SpawnPositionPattern, MoveType, mDisAppearPos, mBezierPos);
			return SpawnedObject ;
		case SPAWN_ENEMY_TYPE.ENEMY_TYPE_GUARDMACHINE:
			SpawnedObject = Global.PrefabMgr.EnemySpawn (GuardMachineObject.transform);
			CreateGameObject(mEnemyData, SpawnedObject, SpawnPosision,ZeroRotation, SpawnIndex, SpawnType, SpawnPositionPattern ,MoveType, mDisAppearPos, mBezierPos);
			return SpawnedObject ;
		case SPAWN_ENEMY_TYPE.ENEMY_TYPE_BEAMCHASER:
			SpawnedObject = Global.PrefabMgr.EnemySpawn (BeamChaserObject.transform);
			CreateGameObject(mEnemyData, SpawnedObject, SpawnPosision,ZeroRotation, SpawnIndex, SpawnType, SpawnPositionPattern, MoveType, mDisAppearPos, mBezierPos);
			return SpawnedObject ;
		case SPAWN_ENEMY_TYPE.ENEMY_TYPE_SHORKMISSILE:
			SpawnedObject = Global.PrefabMgr.EnemySpawn (ShorkMissileObject.transform);
			CreateGameObject(mEnemyData, SpawnedObject, SpawnPosision,ZeroRotation, SpawnIndex, SpawnType, SpawnPositionPattern ,MoveType, mDisAppearPos, mBezierPos);
			return SpawnedObject ;
		case SPAWN_ENEMY_TYPE.ENEMY_TYPE_BONUSMISSILE:
			SpawnedObject = Global.PrefabMgr.EnemySpawn (BonusMissileObject.transform);
			CreateGameObject(mEnemyData, SpawnedObject, SpawnPosision,ZeroRotation, SpawnIndex, SpawnType, SpawnPositionPattern ,MoveType, mDisAppearPos, mBezierPos);
			return SpawnedObject ;
		case SPAWN_ENEMY_TYPE.ENEMY_TYPE_POWER_RIDER:
			SpawnedObject = Global.PrefabMgr.EnemySpawn (PowerUpRiderObject.transform);
			CreateGameObject(mEnemyData, SpawnedObject, SpawnPosision,ZeroRotation, SpawnIndex, SpawnType, SpawnPositionPattern ,MoveType, mDisAppearPos, mBezierPos);
			return SpawnedObject ;
		case SPAWN_ENEMY_TYPE.ENEMY_TYPE_DRON:
			SpawnedObject = Global.PrefabMgr.EnemySpawn (DronObject.transform);
			CreateGameObject(mEnemyData, SpawnedObject, SpawnPosision,ZeroRotation, SpawnIndex, SpawnType, SpawnPositionPattern ,MoveType, mDisAppearPos, mBezierPos);
			return SpawnedObject ;
		case SPAWN_ENEMY_TYPE.ENEMY_TYPE_TURTLE:
			SpawnedObject = Global.PrefabMgr.EnemySpawn (TurtleObject.transform);
			CreateGameObject(mEnemyData, SpawnedObject, SpawnPosision,ZeroRotation, SpawnIndex, SpawnType, SpawnPositionPattern ,MoveType, mDisAppearPos, mBezierPos);
			return SpawnedObject ;
		case SPAWN_ENEMY_TYPE.ENEMY_TYPE_SUPPLYSHIP:
			SpawnedObject = Global.PrefabMgr.EnemySpawn (SupplyShipObject.transform);
			CreateGameObject(mEnemyData, SpawnedObject, SpawnPosision,ZeroRotation, SpawnIndex, SpawnType,SpawnPositionPattern,MoveType, mDisAppearPos, mBezierPos);
			return SpawnedObject ;
		case SPAWN_ENEMY_TYPE.ENEMY_TYPE_ESCORT_A:
			SpawnedObject = Global.PrefabMgr.EnemySpawn (EscortAObject.transform);
			CreateGameObject(mEnemyData, SpawnedObject, SpawnPosision,ZeroRotation, SpawnIndex, SpawnType, SpawnPositionPattern ,MoveType, mDisAppearPos, mBezierPos);
			return SpawnedObject ;
		case SPAWN_ENEMY_TYPE.ENEMY_TYPE_ESCORT_B:
			SpawnedObject = Global.PrefabMgr.EnemySpawn (EscortBObject.transform);
			CreateGameObject(mEnemyData, SpawnedObject, SpawnPosision,ZeroRotation, SpawnIndex, SpawnType, SpawnPositionPattern,MoveType, mDisAppearPos, mBezierPos);
			return SpawnedObject ;    
		default:
			break;
		}
		// Unlisted enemy types spawn nothing and return null.
		return null;
	}
	
	private GameObject CreateGameObject(QDataEnemyAbility EnemyAbility, GameObject TargetObject, 
	                                    Vector3 SpawnPosition, Quaternion Rotation, 
	                                    int SpawnIndex, 
	                                    SQUADRON_TYPE SpawnType, 
	                                    SPAWNPOSITION_PATTERN SpawnPositionPattern,
	                                    MOVE_TYPE MoveType,
	                                    Vector3 mDisAppearPos, Vector2[] mBezierPos){
		
		// Position and rotation are set before any component is configured, so the handlers and
		// the AfterSpawned receivers see the final placement.
		TargetObject.transform.position = SpawnPosition;
		TargetObject.transform.rotation = Rotation;
		
		EnemyInfo mInfo = TargetObject.GetComponent<EnemyInfo>();
		if (mInfo != null){
			mInfo.EnemyAbility = EnemyAbility;
		}
		
		RewardInfo mRewardInfo = TargetObject.GetComponent<RewardInfo>();
		if ( mRewardInfo != null ){
			mRewardInfo.lootCount = EnemyAbility.LootCount;
			// Both loot IDs are set to the enemy's own ID. The drop chances come from LootZem and
			// LootItem.
			mRewardInfo.LootItemId = EnemyAbility.EnemyID;
			mRewardInfo.LootZemId = EnemyAbility.EnemyID;
			mRewardInfo.Score = EnemyAbility.Score;
			mRewardInfo.lootZemRate = EnemyAbility.LootZem;
			mRewardInfo.lootItemRate = EnemyAbility.LootItem;
		}
		
		EnemyBaseBehavior mHandler = TargetObject.GetComponent<EnemyBaseBehavior>();
		if (mHandler != null){
			Vector3 AppearPosition;
			// Patterns with fixed table positions, and the listed formation squadrons, get a
			// separate appear point from the spawn table, seeded with table position 0. All other
			// enemies appear where they spawn.
			if (SpawnPositionPattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_DRON ||
			    SpawnPositionPattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_ESCORT_B ||
			    SpawnPositionPattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP ||
			    SpawnPositionPattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_GUARDMACHINE ||
			    SpawnPositionPattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_BEAMCHASER ||
			    SpawnPositionPattern == SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TURTLE){
				AppearPosition = SpawnTable.GetSpawnPosition(0);
				AppearPosition = GetAppearPosition(SpawnType,AppearPosition, SpawnPosition,SpawnIndex,mDisAppearPos,SpawnPositionPattern);
			}else if(SpawnType == SQUADRON_TYPE.SQUADRON_TYPE_HORIZONTAL ||
			         SpawnType == SQUADRON_TYPE.SQUADRON_TYPE_DIAMOND ||
			         SpawnType == SQUADRON_TYPE.SQUADRON_TYPE_GROUPM ||
			         SpawnType == SQUADRON_TYPE.SQUADRON_TYPE_GROUPW ||
			         SpawnType == SQUADRON_TYPE.SQUADRON_TYPE_SHAPEW ||
			         SpawnType == SQUADRON_TYPE.SQUADRON_TYPE_SHAPEM){
				AppearPosition = SpawnTable.GetSpawnPosition(0);
				AppearPosition = GetAppearPosition(SpawnType,AppearPosition, SpawnPosition,SpawnIndex,mDisAppearPos, SpawnPositionPattern);
			}else{
				AppearPosition = SpawnPosition;
			}
			mHandler.SetMoveHandler (SpawnPositionPattern, MoveType, SpawnType);
			mHandler.SetMissileAbility (EnemyAbility.ShotSpeed, EnemyAbility.AttackStart, EnemyAbility.AttackCool);
			mHandler.SetQuickShotTime (EnemyAbility.QuickshotTime);
			mHandler.SetEnemyPrefabNum (EnemyAbility.EnemyID);
			mHandler.SetEnemyLevel (EnemyAbility.Level);
			// Tags the enemy with the entry it came from. Boss-skill spawns get whatever entry is
			// current at that time.
			mHandler.SetEnemySpawnID (CurrentSpawnIndex);
			mHandler.SetEnemyMaxCount (SpawnIndexEnemyMaxCount);
			mHandler.SetMissileType(EnemyAbility.AttackType, EnemyAbility.AttackCount);
			mHandler.SetSquadronType(SpawnType);
			mHandler.SetMoveType(MoveType);
			mHandler.SetMovePosition(AppearPosition, mDisAppearPos );
			mHandler.SetMovePattern(SpawnPositionPattern, SpawnIndex);
			mHandler.SetBezierPosition(mBezierPos);
		}
		// The enemy is registered with the world bounds list before AfterSpawned is broadcast to
		// every component on it.
		Global.WorldBound.enemies.Add(new EnemyReference(TargetObject));
		TargetObject.BroadcastMessage ("AfterSpawned");
		return TargetObject;
	}
	
	private Vector3 GetAppearPosition(SQUADRON_TYPE SpawnType, Vector3 AppearPosition, Vector3 SpawnPos, int SpawnIndex, Vector3 DisAppearPosition , SPAWNPOSITION_PATTERN SpawnPositionPattern){
		// Forwards to the spawn table unchanged.
		return SpawnTable.GetAppearPosition(SpawnType, AppearPosition, SpawnPos, SpawnIndex, DisAppearPosition,SpawnPositionPattern);
	}

	/// <summary>
	/// Spawn할 ID을 알아낸다.
	/// </summary>
	/// <returns>The enemy ability.</returns>
	/// <param name="EnemyIndex">Enemy index.</param>
	private QDataEnemyAbility GetEnemyAbility(int EnemyIndex){
		// Looks up ability data by enemy ID and returns null when no row matches.
		QDataEnemyAbility mAbilityData = Global.GameDataMgr.FindEnemyAbilityData (EnemyIndex);
		if (mAbilityData != null ){
			return mAbilityData;
		}
		// 잘못된 경우.
		return null;
	}
	
	private void ShootShorkMissile(){
		// Fires ShorkMissileShootCount missiles every ShorkMissileShootTime seconds. The firing
		// frame resets the timer and adds no time.
		if (CurrentTime > ShorkMissileShootTime) {
			SetRandomIndex(ShorkMissileShootCount);
			BossSkillSummon(BOSS_SKILL_TYPE.BOSS_SKILL_SPAWNSHORKMISSILE, ShorkMissileShootCount,false);
			CurrentTime = 0;
		}else{
			CurrentTime += Time.smoothDeltaTime;
		}
	}
	
	public void BossSkillSummon(BOSS_SKILL_TYPE SkillType, int SummonLevel, bool isBoss){
		switch (SkillType) {
		case BOSS_SKILL_TYPE.BOSS_SKILL_SPAWNGUARDMACHINE:
			SpawnBossSkill.SpawnGuardMachine(SummonLevel, isBoss);
			break;
		case BOSS_SKILL_TYPE.BOSS_SKILL_SPAWNRIDER:
			SpawnBossSkill.SpawnRider(SummonLevel, isBoss);
			break;
		case BOSS_SKILL_TYPE.BOSS_SKILL_SPAWNSHIELDRIDER:
			SpawnBossSkill.SpawnShieldRider(SummonLevel, isBoss);
			break;
		case BOSS_SKILL_TYPE.BOSS_SKILL_SPAWNSHORKMISSILE:
			// Missile slots are refilled before each missile summon, so SpawnShorkMissile sees
			// fresh flags. Skill types not listed do nothing.
			SetRandomIndex(SummonLevel);
			SpawnBossSkill.SpawnShorkMissile(SummonLevel, isBoss);
			break;
		}
	}

	public bool testBossSS;
	public bool testBossSS2;
	public bool testBossSS3;
	/// <summary>
	/// Inspector toggles that fire one summon each and clear themselves. Update checks them every
	/// frame before waves run.
	/// </summary>
	public void TestBossSkill(){
		if (testBossSS) {
			BossSkillSummon(BOSS_SKILL_TYPE.BOSS_SKILL_SPAWNGUARDMACHINE, 1,false);
			testBossSS = false ;
		}
		if (testBossSS2) {
			BossSkillSummon(BOSS_SKILL_TYPE.BOSS_SKILL_SPAWNRIDER, 5,false);
			testBossSS2 = false;
		}
		if (testBossSS3) {
			SetRandomIndex(3);
			BossSkillSummon(BOSS_SKILL_TYPE.BOSS_SKILL_SPAWNSHORKMISSILE, 3, false);
			testBossSS3 = false;
		}
	}

	public void CheckQuickShot(float mQuickShotTime, float mAppearTime){
		// A quick-shot time of 0 disables the check.
		if (mQuickShotTime == 0.0f)
			return;
		float perA = Time.time - mAppearTime;
		// The quick-shot time is in hundredths of a second like SpawnTime. For example, 150 is
		// compared with 1.5 seconds since the enemy appeared.
		if (perA < (mQuickShotTime /100)){
		}
	}
	
	/// <summary>
	/// Defaults of 7 seconds and 4 missiles for ShootShorkMissile.
	/// </summary>
	public float ShorkMissileShootTime = 7.0f;
	public int ShorkMissileShootCount = 4;
	
	/// <summary>
	/// SOUND
	/// </summary>
	public bool isShorkMissileSoundOn = false;
	/// <summary>
	/// Seconds counted toward the next missile shot.
	/// </summary>
	private float CurrentTime = 0f;
	/// <summary>
	/// Set and cleared only by the two player events hooked in Start.
	/// </summary>
	private bool isPlayerDied = false;
}
