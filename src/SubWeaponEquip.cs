/*
 * Fires the player's sub weapon on a timer. The firing pattern is fixed by the ShotType string on
 * the Bullet prefab, and the per-shot numbers come from level data looked up for the current main
 * ship. Start fills the direction table, maps the ShotType to a PLAYER_SUBWEAPON_TYPE and loads
 * that data through ChangeSubBulletLevel. Update reloads the data when the weapon level changes
 * and, outside stream mode, calls ShotSubBullet once per interval. Each pattern spawns bullets at
 * SubGunPos points and copies the cached numbers into every PlayerSubBullet; some patterns fire a
 * second pair half a second later through Invoke and DelayShot.
 */
using System.Collections.Generic;
using UnityEngine;

public class SubWeaponEquip : MonoBehaviour {

    /// <summary>
    /// Seconds between volleys. ChangeSubBulletLevel replaces the inspector value with ShotCooltime
    /// / 100.
    /// </summary>
    public float fireInterval = 1;
    /// <summary>
    /// Overwritten by the level data's ShotCount. SideShot, BombShot and ReturnShot then force it
    /// to 2 or 4 each time they fire.
    /// </summary>
    public int BulletCount = 0;                                 // 총알 개수
    private float CurrentTime = 0.0f;                           // 현재 시간
    /// <summary>
    /// True marks the first half of a split volley and false the delayed second half.
    /// ShotByBulletDelay uses it to choose between SubGunPos 0/1 and 2/3.
    /// </summary>
    private bool DelayShot = true;
    /// <summary>
    /// Filled in Start: index 0 points straight along +z, and indices 1 to 4 lean by -0.2, 0.2,
    /// -0.4 and 0.4 on x.
    /// </summary>
    public Vector3[] target = new Vector3[5];
    public GameObject Bullet = null;                            // 총알 오브젝트
    public GameObject CurrentBullet = null;                     // 현재 사용할 총알
    public GameObject CurrentBulletInstance = null;             // 현재 생성된 총알
    public int StartBulletLevel = 1;                            // 시작 총알 레벨
    public int CurrentBulletLevel = 1;                          // 현재 총알 레벨
    public int MaxBulletLevel = 1;                              // 최대 총알 레벨
    public Transform GunPos = null;							    // 현재 보유한 총의 발사 위치 (씬 로딩 후 할당됨)
    /// <summary>
    /// The four-bullet paths use entries 0 to 3, so those patterns need at least four points.
    /// </summary>
    public Transform[] SubGunPos;                               // 서브 총 궤적들 (씬 로딩 후 할당됨)
    /// <summary>
    /// Stays NONE when the prefab's ShotType matches no known name, and ShotSubBullet then fires
    /// nothing.
    /// </summary>
    private PLAYER_SUBWEAPON_TYPE SubWeaponType = PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_NONE;
    QDataWeaponAddShot WeaponAddShotdata;
    /// <summary>
    /// These are cached from the level data and copied onto every spawned PlayerSubBullet.
    /// </summary>
    private string	myShotType;
    private int		myShotDamage;
    private float	myShotColliderSize;
    private int		myShotBulletCount;
    private string myshotFX;
    void Start() {
        StartBulletLevel = CurrentBulletLevel;

        target[0] = new Vector3(0f, 0f, 1f);
        target[1] = new Vector3(-0.2f, 0f, 1f);
        target[2] = new Vector3(0.2f, 0f, 1f);
        target[3] = new Vector3(-0.4f, 0f, 1f);
        target[4] = new Vector3(0.4f, 0f, 1f);
            
        // The pattern comes from the prefab, not from the level data, and is only set here, so it
        // stays fixed for this component's lifetime.
        MatchingShotType(Bullet.GetComponent<PlayerSubBullet>().ShotType);

       BulletCount = Bullet.GetComponent<PlayerSubBullet>().ShotBulletCount;
        CurrentBullet = Bullet;
        ChangeSubBulletLevel();
    }
    /// <summary>
    /// 총알 레벨 변경
    /// </summary>
    private void ChangeSubBulletLevel() {
        // 현재 서브 무기 레벨 갱신
		CurrentBulletLevel = (Global.PlayerInfo.GameInfo != null ? Global.PlayerInfo.GameInfo.CurrentMainShip : Global.PlayerInfo.CurrentMainShip).Weapon.Detail.PartsLevel;
        // 현재 무기 레벨에 중첩되는 추가샷 정보 가져옴.
        if (Global.PlayerInfo.GameInfo != null)
        {
            // The ship id comes from the same source as the level: the in-game info when present,
            // otherwise the player's default ship.
            WeaponAddShotdata = QGameDataMgr.Get.FindWeaponAddShotData(Global.PlayerInfo.GameInfo.CurrentMainShip.Id, CurrentBulletLevel);
        }
        else
        {
            WeaponAddShotdata = QGameDataMgr.Get.FindWeaponAddShotData(Global.PlayerInfo.CurrentMainShip.Id, CurrentBulletLevel);
        }
		// The result is compared with accumulated Time.deltaTime, so the table value is in
		// hundredths of a second: 75 becomes 0.75 s.
		fireInterval = WeaponAddShotdata.ShotCooltime/100.0f;
		myShotType = WeaponAddShotdata.ShotType;
		myShotBulletCount = WeaponAddShotdata.ShotCount;
        BulletCount = myShotBulletCount;
        myShotDamage = WeaponAddShotdata.ShotDamage;
	
		myShotColliderSize = WeaponAddShotdata.ColliderSize;

		myshotFX = WeaponAddShotdata.ShotFX;

        // Only side and target shots take the sprite named by ShotFX. The delayed and reflect
        // patterns swap visuals per bullet in VisualChange instead.
        if (SubWeaponType == PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_SIDE || SubWeaponType == PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_TARGET) {
            VisualChange2DTexture();
        }
    }
    /// <summary>
    /// 차징샷 변경
    /// </summary>
    private void VisualChange() {
        // Destroy takes effect at the end of the frame, so the child count stays the same while
        // this loop walks it by index.
        for (int i = 0; i < CurrentBulletInstance.transform.childCount; ++i) {
            Transform Child = CurrentBulletInstance.transform.GetChild(i);
            if (null == Child)
                continue;
            Destroy(Child.gameObject);
        }
        int NextShotIndex = 0;
        // Levels 1-4 give tier 1, 5-7 tier 2, 8-10 tier 3, and 11 and up tier 4. For example,
        // level 6 picks BulletVisual[1].
        if (CurrentBulletLevel < 5) { NextShotIndex = 1; }
        else if (CurrentBulletLevel < 8) { NextShotIndex = 2; }
        else if (CurrentBulletLevel < 11) { NextShotIndex = 3; }
        else if (CurrentBulletLevel >= 11) { NextShotIndex = 4; }
        // The visual comes from the original Bullet prefab's list and is parented to the new
        // bullet, so it moves with it.
        GameObject newBullet = Global.PrefabMgr.EnemySpawn(Bullet.GetComponent<PlayerSubBullet>().BulletVisual[NextShotIndex - 1].transform);
        newBullet.transform.position = new Vector3(0, 0, 0);
        newBullet.transform.parent = CurrentBulletInstance.transform;
        
    }
    private void VisualChange2DTexture()
    {
        // The sprite is changed on CurrentBullet itself, the object that later volleys are spawned
        // from, not on a spawned bullet.
        tk2dSprite MineSprite = CurrentBullet.transform.FindChild("Sprite").GetComponent<tk2dSprite>();
        if (MineSprite)
        {
            MineSprite.spriteId = MineSprite.GetSpriteIdByName(myshotFX);
        }
    }
    /// <summary>
    /// 갱신
    /// </summary>
    private void Update() {

        // 서브 무기 레벨 갱신 (글로벌 레벨과 다르면 갱신)
        if (Global.PlayerInfo.GameInfo != null && CurrentBulletLevel != Global.PlayerInfo.GameInfo.CurrentMainShip.Weapon.Detail.PartsLevel) {
            // The level is only checked every frame while a game session exists; without GameInfo
            // it changes only in Start or through the test keys.
            ChangeSubBulletLevel();
        }

		// TestCode
		if ( Input.GetKeyDown(KeyCode.Q) ) {
			// Either key reloads the shot data, and ChangeSubBulletLevel then reads the level back
			// from the ship's weapon.
			CurrentBulletLevel = 1;
			ChangeSubBulletLevel();
		}

		if ( Input.GetKeyDown(KeyCode.W) ) {
			CurrentBulletLevel += 1;
			ChangeSubBulletLevel();
		}

        // 스트림 없을 때 발사
        if (!(Global.PlayerInfo.GameInfo != null && Global.PlayerInfo.GameInfo.IsStreamMode))
        {
            // 시간 계산
            CurrentTime += Time.deltaTime;

            // 시간이 초과되면 총알 발사
            if (CurrentTime > fireInterval)
            {
                ShotSubBullet();
                // Any overshoot past fireInterval is dropped on reset, so each gap between volleys
                // is fireInterval plus up to one frame.
                CurrentTime = 0.0f;
            }
        }
    }

    /// <summary>
    /// 서브 무기를 발사
    /// </summary>
    public void ShotSubBullet() {
        switch (SubWeaponType) {
            case PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_SIDE: SideShot();
                break;
            case PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_TARGET: TargetShot();
                break;
            case PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_LINE: LineShot();
                break;
            case PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_GUIDE: GuideShot();
                break;
            case PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_BOMB: BombShot();
                break;
            case PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_LASER: LaserShot();
                break;
            case PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_RETURN: ReturnShot();
                break;
            case PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_REFLECT: ReflectShot();
                break;
            case PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_SINCURVE: SinCurveShot();
                break;
        }
    }

    /// <summary>
    /// 서브 무기 타입 판별
    /// </summary>
    /// <param name="ShotType"></param>
    private void MatchingShotType(string ShotType) {
        switch (ShotType) {
            case "SideShot": SubWeaponType = PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_SIDE;
                break;
            case "TargetShot": SubWeaponType = PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_TARGET;
                break;
            case "LineShot": SubWeaponType = PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_LINE;
                break;
            case "GuideShot": SubWeaponType = PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_GUIDE;
                break;
            case "BombShot": SubWeaponType = PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_BOMB;
                break;
            case "LaserShot": SubWeaponType = PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_LASER;
                break;
            case "ReturnShot": SubWeaponType = PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_RETURN;
                break;
            case "ReflectShot": SubWeaponType = PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_REFLECT;
                break;
            case "SinCurveShot": SubWeaponType = PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_SINCURVE;
                break;
            default:
                SubWeaponType = PLAYER_SUBWEAPON_TYPE.SUBWEAPON_TYPE_NONE;
                break;
        }
    }

    /// <summary>
    /// Fires BulletCount bullets at once. In side mode bullet i aims along target[i]; otherwise
    /// every bullet aims straight ahead. Bullets alternate between SubGunPos 0 and 1, and from the
    /// third one on between 2 and 3, with ShotIndex following the gun point. For four bullets, i =
    /// 1 to 4 gives points 0, 1, 2 and 3.
    /// </summary>
    private void ShotByBullet(bool isSide) {
        // 총알 갯수만큼 총알 발사
        for (int i = 1; i <= BulletCount; ++i) {
            // 총알 인덱스
            int shotIndex = i - 1;
            // 발사 방향값 가져옴.
            Quaternion q = Quaternion.LookRotation(target[isSide ? i : 0]);
            // 발사 Side 결정
            int SubShotIndex = (i % 2 == 1) ? 0 : 1;
            // 총알 발사 위치
            Vector3 shotPos = SubGunPos[SubShotIndex].position;

            if (i >= 3) {
                if ((i % 2) == 1) {
                    shotIndex = 2;
                    shotPos = SubGunPos[2].position;
                }
                else {
                    shotIndex = 3;
                    shotPos = SubGunPos[3].position;
                }
            }

            // 총알 CurrentBulletInstance 생성
            CurrentBulletInstance = Global.PrefabMgr.Spawn(CurrentBullet.gameObject, shotPos, q);

            // 속성 가져옴.
            PlayerSubBullet subbul = CurrentBulletInstance.GetComponent<PlayerSubBullet>();

            // 인스펙터에서 지정할것들
            subbul.dir = target[isSide ? i : 0];
            // Each bullet gets the table's shot count even when a pattern has forced BulletCount
            // to another value.
            subbul.ShotBulletCount = myShotBulletCount;
            subbul.ShotDamage = myShotDamage;
            subbul.ShotColliderSize = myShotColliderSize;
            subbul.ShotType = myShotType;
            subbul.ShotIndex = shotIndex;
        }
    }

    /// <summary>
    /// Fires exactly two bullets per call, whatever BulletCount is. With BulletCount 4, the first
    /// call uses points 0 and 1, schedules FuncName 0.5 s later and clears DelayShot. That
    /// scheduled call uses points 2 and 3 and, finding DelayShot false, sets it back instead of
    /// scheduling again. FuncName must name a method on this component, because Invoke looks it up
    /// by name.
    /// </summary>
    private void ShotByBulletDelay(bool isSide, string FuncName, bool is3dVisual) {
        // 총알 갯수만큼 총알 발사
        for (int i = 1; i <= 2; ++i) {

            // 발사 방향값 가져옴.
            Quaternion q = Quaternion.LookRotation(target[isSide ? i : 0]);

            // 총알 CurrentBulletInstance 생성
            CurrentBulletInstance = Global.PrefabMgr.EnemySpawn(CurrentBullet.transform);
            // VisualChange works on CurrentBulletInstance, so it must run after the spawn above
            // and before the next spawn replaces that instance.
            VisualChange();
            if (DelayShot == true) {
                CurrentBulletInstance.transform.position = SubGunPos[i - 1].position;
                CurrentBulletInstance.transform.rotation = q;
            }
            else {
                CurrentBulletInstance.transform.position = SubGunPos[i + 1].position;
                CurrentBulletInstance.transform.rotation = q;
            }
            // 속성 가져옴.
            PlayerSubBullet subbul = CurrentBulletInstance.GetComponent<PlayerSubBullet>();

            // 인스펙터에서 지정할것들
            subbul.dir = target[isSide ? i : 0];
            subbul.ShotBulletCount = myShotBulletCount;
            subbul.ShotDamage = myShotDamage;
            subbul.ShotColliderSize = myShotColliderSize;
            subbul.ShotType = myShotType;
        }

        if (BulletCount == 4 && DelayShot == true) {
            //폭탄 투하(내외로)
            Invoke(FuncName, 0.5f);
            DelayShot = false;
        }
        else {
            DelayShot = true;
        }
    }

    /// <summary>
    /// 사이드 샷
    /// </summary>
    private void SideShot() {
        BulletCount = 2;
        ShotByBullet(true);
    }

    /// <summary>
    /// 타겟 샷
    /// </summary>
    private void TargetShot() {
        // Aims at up to BulletCount tagged enemies, taken in the order FindGameObjectsWithTag
        // returns them. It fires nothing when there are no enemies. With BulletCount 3 and two
        // enemies, two bullets go out, from SubGunPos 0 and 1.
        var TargetEnemy = new List<GameObject>();
        GameObject[] enemyObj = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject enemy in enemyObj) {

            if (enemy == null) {
                break;
            }
            TargetEnemy.Add(enemy);
        }
        if (TargetEnemy.Count == 0) {
            return;
        }
        Vector3[] TargetPos = new Vector3[4];
        for (int i = 0; i < BulletCount; ++i) {
            if (i >= TargetEnemy.Count) {
                break;
            }
            // The direction runs from this object to the enemy and is normalized, so it keeps any
            // height difference.
            var targetPos = enemyObj[i].transform.position - transform.position;
            targetPos.Normalize();
            TargetPos[i] = targetPos;
        }

        for (int i = 1; i <= BulletCount; ++i) {
            if (i > TargetEnemy.Count) {
                break;
            }
            // 발사 방향값 가져옴.
            Quaternion q = Quaternion.LookRotation(TargetPos[i - 1]);

            // 총알 CurrentBulletInstance 생성
            CurrentBulletInstance = Global.PrefabMgr.EnemySpawn(CurrentBullet.transform);
            int SubShotIndex = (i % 2 == 1) ? 0 : 1;
            CurrentBulletInstance.transform.position = SubGunPos[SubShotIndex].position;
            CurrentBulletInstance.transform.rotation = q;

            // 속성 가져옴.
            PlayerSubBullet subbul = CurrentBulletInstance.GetComponent<PlayerSubBullet>();

            // 인스펙터에서 지정할것들
            subbul.dir = TargetPos[i - 1];
            subbul.ShotBulletCount = myShotBulletCount;
            subbul.ShotDamage = myShotDamage;
            subbul.ShotColliderSize = myShotColliderSize;
            subbul.ShotType = myShotType;
        }
    }
    /// <summary>
    /// 싸인 샷
    /// </summary>
    private void SinCurveShot() {
        ShotByBullet(true);
    }
    /// <summary>
    /// 라인 샷
    /// </summary>
    private void LineShot() {
        ShotByBulletDelay(false, "LineShot" , false);
    }
    /// <summary>
    /// 가이드 샷
    /// </summary>
    private void GuideShot() {
        ShotByBullet(true);
    }
    /// <summary>
    /// 폭탄 샷
    /// </summary>
    private void BombShot() {
        // BombShot and ReturnShot set BulletCount to 4 on every call, including the invoked second
        // half, so they always split into two pairs. LineShot and LaserShot split only when the
        // table's count is 4.
        BulletCount = 4;
        ShotByBulletDelay(false, "BombShot", false);
    }
    /// <summary>
    /// 레이저 샷
    /// </summary>
    private void LaserShot() {
        ShotByBulletDelay(false, "LaserShot" , true);
    }
    /// <summary>
    /// 리턴 샷
    /// </summary>
    private void ReturnShot() {
        BulletCount = 4;
        ShotByBulletDelay(true, "ReturnShot" , false);
    }
    /// <summary>
    /// 반사 샷
    /// </summary>
    private void ReflectShot() {
        // This local array hides the field of the same name and holds two wide directions, at -0.9
        // and 0.9 on x.
        Vector3[] target = new Vector3[2];
            target[0] = new Vector3(-0.9f, 0f, 1f);
            target[1] = new Vector3(0.9f, 0f, 1f);
        // Both halves of a split volley fire from SubGunPos 0 and 1 here, unlike in
        // ShotByBulletDelay.
        for (int i = 1; i <= 2; ++i) {
            // 발사 방향값 가져옴.
            Quaternion q = Quaternion.LookRotation(target[i - 1]);

            // 총알 CurrentBulletInstance 생성
            CurrentBulletInstance = Global.PrefabMgr.EnemySpawn(CurrentBullet.transform);
            VisualChange();
            int SubShotIndex = (i % 2 == 1) ? 0 : 1;
            CurrentBulletInstance.transform.position = SubGunPos[SubShotIndex].position;
            CurrentBulletInstance.transform.rotation = q;

            // 속성 가져옴.
            PlayerSubBullet subbul = CurrentBulletInstance.GetComponent<PlayerSubBullet>();

            // 인스펙터에서 지정할것들
            subbul.dir = target[i - 1];
            subbul.ShotBulletCount = myShotBulletCount;
            subbul.ShotDamage = myShotDamage;
            subbul.ShotColliderSize = myShotColliderSize;
            subbul.ShotType = myShotType;
        }

        // Adds a delayed second pair only when the table's count is 4, using the same DelayShot
        // handshake as ShotByBulletDelay.
        if (BulletCount == 4 && DelayShot == true) {
            //폭탄 투하(내외로)
            Invoke("ReflectShot", 0.5f);
            DelayShot = false;
        }
        else {
            DelayShot = true;
        }
    }
}
