/*
 * Holds prefab, effect, sound and animation references that are filled in the Unity inspector, and
 * shares them by registering itself on Global.PrefabMgr when it starts. The class never reads its
 * own fields, so other code reaches them through Global.PrefabMgr.preloader. Code that reads that
 * reference before this component's Start has run, for example in its own Awake, will not yet find
 * this instance there.
 */
using UnityEngine;

/// <summary>
/// Every field is public so the inspector can assign it. A slot left empty in the scene stays null,
/// and nothing here checks for that.
/// </summary>
public class Preloader : MonoBehaviour {

    public GameObject Zem1;
    public GameObject Zem2;
    public GameObject Zem3;
    public GameObject Zem4;

    public GameObject Core;
    public GameObject SuperShot;
    public GameObject DoubleCore;
    public GameObject PowerUp;
    public GameObject RecoveryHp;
    public GameObject ChargeBp;
    public GameObject DoubleScore;
    public GameObject Shield;
    public GameObject CallBombard;
    public GameObject ScoreBronze;
    public GameObject ScoreSilver;
    public GameObject ScoreGold;
    public GameObject ProtectShield;

    public GameObject BossPowerDownEffect;
    public GameObject DebuggingPanel;
    public GameObject MagneticEffect;
    public GameObject RiskShotEffect;
    public GameObject InGameText;
    public GameObject BossStunEffect;

    public GameObject ItemShield;
    public GameObject RiskShield;

    public GameObject PowerUpTextEffect;
    public GameObject SuperShotTextEffect;
    public GameObject DoubleCoreTextEffect;
    public GameObject BombChargeTextEffect;
    public GameObject HPRecoveryTextEffect;
    public GameObject DoubleScoreTextEffect;
    public GameObject ShieldTextEffect;
    public GameObject CallBombardTextEffect;

    /// <summary>
    /// The length of each array is set in the inspector and nothing here enforces a minimum, so
    /// callers must check it before indexing.
    /// </summary>
    public GameObject[] floating;
    // Enemy
    public GameObject[] Rider;
    public GameObject[] RocketRider;
    public GameObject StreamRider;
    public GameObject StreamRocket;
    public GameObject HyperGuardMachine;
    public GameObject HyperBeamChaser;
    public GameObject HyperTurtle;
    public GameObject HyperSupplyShip;
    public GameObject HyperEscort;

    public GameObject HyperMidBoss1;
    public GameObject HyperMidBoss2;
    public GameObject HyperMidBoss3;


    public GameObject HyperBoss1;
    public GameObject HyperBoss2;
    public GameObject HyperBoss3;

    // Particle
    public GameObject RiderHitParticle;
    public GameObject RocketRiderHitParticle;
    public GameObject BossHitParticle;
    public GameObject EnemyDestructParticle;
    public GameObject BossPartsDamaged;
    public GameObject MineDestructionEffect;
    public GameObject PlayerMuzzleEffect;
    public GameObject EnemySweepText;
    public GameObject RocketMissileParticle;

    public GameObject PlayerHitParticle;
    public GameObject PlayerDestructParticle;
    public GameObject CrackBulletDestroyParticle;
    public GameObject PlayerWaitTagEffectParticle;
    public GameObject PlayerDestroyEffectParticle;

    // Sound
    public GameObject PlayerShotFireSound;
    public GameObject RiskShotEntrySound;
    public GameObject RiskShotFireSound;
    public GameObject SuperShotFireSound;

    /// <summary>
    /// Sounds are referenced as GameObjects, not AudioClips, like most other slots in this class.
    /// </summary>
    public GameObject BossAppearBgm;
    public GameObject RiskShieldActiveSound;
    
    // SubWeapon
    public GameObject sub_Rocket1;
    public GameObject sub_Rocket2;
    public GameObject sub_Rocket3;
    public GameObject sub_Laser1;
    public GameObject sub_Laser2;
    public GameObject sub_Laser3;
    public GameObject sub_Gun1;
    public GameObject sub_Gun2;
    public GameObject sub_Gun3;

    public GameObject sub_Drill1;
    public GameObject sub_Drill2;
    public GameObject sub_Drill3;

    public GameObject sub_Flame1;
    public GameObject sub_Flame2;
    public GameObject sub_Flame3;
    // AssistWeapon
    public GameObject sub_Trooper;
    public GameObject sub_Buster;
    public GameObject sub_Phantom;

	// Skill
	public GameObject m_RotTurretSkill;
	public GameObject m_SurprisingShotSkill;
	public GameObject m_BulletShotSkill;
	public GameObject m_CircleShotSkill;
	public GameObject m_StunShotSkill;
	public GameObject m_RollingSkill;
	public GameObject m_DashSkill;
	public GameObject m_MultiwayShotSkill;
	public GameObject m_ReflectShotSkill;
	public GameObject m_SpreadShotSkill;
	public GameObject m_SectionShotSkill;
	public GameObject m_SemiCircleShotSkill;
	public GameObject m_WiperShotSkill;
	public GameObject m_RearMultipleShotSkill;
	public GameObject m_ShieldShotSkill;
	public GameObject m_LaserSkill;
    // Animation
    public AnimationClip PlayerAppearAnim;
    /// <summary>
    /// PlayerAppearAnim above is the one AnimationClip field in the class; this field and the next
    /// hold GameObjects like the rest.
    /// </summary>
    public GameObject PlayerAppearanceAnimation;
    public GameObject PlayerDamagedAnimation;

    // MainBullet
    public GameObject superShotBullet;
    
    // MainBullet
    public GameObject drillHitEffect;
    public GameObject playerBullet;
    
    // Use this for initialization
    void Start () {
        // Registers this instance as the shared preloader. If more than one Preloader is in the
        // scene, the one whose Start runs last stays registered.
        Global.PrefabMgr.preloader = this;
	}
}
