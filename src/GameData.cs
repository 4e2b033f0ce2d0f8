/*
 * Defines one record class per game data table. Each class turns one row, given as an ArrayList
 * together with the QGameDataTable it came from, into typed public fields through a static Create
 * factory that looks up every column by its exact name. Columns that hold enum member names are
 * converted with Enum.Parse, flag columns stored as ints become true when above zero, and numbered
 * column families such as Skill1 to Skill10 or Enemy01 to Enemy15 fill fixed-size arrays. The
 * classes share no state, and each Create call builds and returns a new object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#region [Upgrade]
/// <summary>
/// Holds one upgrade row for a sub weapon. UpgradeID, SubID and NextUpgrade are copied as plain
/// ints, and Create does not check that they match any other row.
/// </summary>
[Serializable]
public class QDataUpGradeSub
{
	public int UpgradeID;
    public int Level;
	public SUB_TYPE SubType;
	public int SubID;
	public int NextUpgrade;
	public int ShotDamage;
    public string ShotFx;
    public float ColliderSize;
    public int Shot_Cool;
    public int ShotSpeed;
    public int RequireCore;
    public string UpgardeScript;
    public QDataUpGradeSub()
	{

	}
	/// <summary>
	/// Shot stats come only from the columns ending in "1" (ShotDamage1, ShotFx1, ColliderSize1,
	/// Shot_Cool1, ShotSpeed1) and land in unsuffixed fields, so any other numbered shot columns in
	/// the table are never read. SubType must name a SUB_TYPE member with matching case, because
	/// this Enum.Parse call is case-sensitive and throws on an unknown name, which fails the whole
	/// row. A purely numeric string such as "3" also parses, giving that underlying value even when
	/// no member has it.
	/// </summary>
	public static QDataUpGradeSub Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataUpGradeSub()
		{
			UpgradeID = dataTable.GetDataByInt(arrayData, "UpgradeID"),
			SubType = (SUB_TYPE)Enum.Parse(typeof(SUB_TYPE), dataTable.GetDataByString(arrayData, "SubType")), 
			SubID = dataTable.GetDataByInt(arrayData, "SubID"),
            Level = dataTable.GetDataByInt(arrayData, "Level"),
            NextUpgrade = dataTable.GetDataByInt(arrayData, "NextUpgrade"),
			ShotDamage = dataTable.GetDataByInt(arrayData, "ShotDamage1"),
            ShotFx = dataTable.GetDataByString(arrayData, "ShotFx1"),
            ColliderSize = dataTable.GetDataByFloat(arrayData, "ColliderSize1"),
            Shot_Cool = dataTable.GetDataByInt(arrayData, "Shot_Cool1"),
            ShotSpeed = dataTable.GetDataByInt(arrayData, "ShotSpeed1"),
            RequireCore = dataTable.GetDataByInt(arrayData, "RequireCore"),
            UpgardeScript = dataTable.GetDataByString(arrayData, "UpgardeScript"),
        };
	}
}
#endregion

#region [Plane Ability]
/// <summary>
/// Holds one plane row: identity and display strings, purchase terms, the two step-up options, and
/// the upgrade caps and bomb figures.
/// </summary>
[Serializable]
public class QDataPlaneAbility
{
	public int PlaneID;
	public MAIN_PLANE_TYPE PlaneType;
	public string PlaneName;
	public string PlaneClass;
	public string SPAbility;
	public string Script;
	public string Icon_Resource;
	public BUY_TYPE BuyType;
	public int UnLockPrice;
	public CLASS_UPGRADE_STEP Step;
	/// <summary>
	/// These three arrays are sized 2 at construction and filled by the loop in Create. Index 0
	/// holds the columns numbered 1 and index 1 holds those numbered 2, so the three arrays line up
	/// by index for each step-up option.
	/// </summary>
	public STEPUP_TYPE[] StepUPType = new STEPUP_TYPE[2];
	public int[] StepUpPlane = new int[2];
	public int[] StepUpPrice = new int[2];
	public int MaxUpgradeWeapon;
	public int MaxUpgradeBomb;
	public int MaxUpgradeAbility;
	public int BombPower;
	public int BombTicDamage;
	public int ChargeBP;
	public bool IsFullBPStart;
	public int HitSafetyTime;

	/// <summary>
	/// Reads the columns in a fixed order. Any of the four Enum.Parse calls (PlaneType, BuyType,
	/// Step and each StepUPType) throws on an unmatched name, so a row with a bad enum cell
	/// produces no object.
	/// </summary>
	public static QDataPlaneAbility Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataPlaneAbility data		= new QDataPlaneAbility();
		data.PlaneID				= dataTable.GetDataByInt(arrayData, "PlaneID");
		data.PlaneType				= (MAIN_PLANE_TYPE)Enum.Parse(typeof(MAIN_PLANE_TYPE), dataTable.GetDataByString(arrayData, "PlaneType"));
		data.PlaneName				= dataTable.GetDataByString(arrayData, "PlaneName");
		data.PlaneClass				= dataTable.GetDataByString(arrayData, "PlaneClass");
		data.SPAbility				= dataTable.GetDataByString(arrayData, "SPAbility");
		data.Script					= dataTable.GetDataByString(arrayData, "Script");
		data.Icon_Resource			= dataTable.GetDataByString(arrayData, "Icon_Resource");
		data.BuyType				= (BUY_TYPE)Enum.Parse(typeof(BUY_TYPE), dataTable.GetDataByString(arrayData, "BuyType"));
		data.UnLockPrice			= dataTable.GetDataByInt(arrayData, "UnLockPrice");
		data.Step					= (CLASS_UPGRADE_STEP)Enum.Parse(typeof(CLASS_UPGRADE_STEP), dataTable.GetDataByString(arrayData, "Step"));
		// The loop bound is the literal 2, not the array lengths, so resizing the arrays alone
		// does not change how many columns are read. For example, at i = 1 it reads "StepUPType2",
		// "StepUpPlane2" and "StepUpPrice2". The first column keeps the capital "UP" while the
		// other two use "Up", and the lookup needs that exact spelling.
		for(int i = 0; i < 2; i++)
		{
			data.StepUPType[i]		= (STEPUP_TYPE)Enum.Parse(typeof(STEPUP_TYPE), dataTable.GetDataByString(arrayData, "StepUPType" + (i+1)));
			data.StepUpPlane[i]		= dataTable.GetDataByInt(arrayData, "StepUpPlane" + (i+1));
			data.StepUpPrice[i]		= dataTable.GetDataByInt(arrayData, "StepUpPrice" + (i+1));
		}
		data.MaxUpgradeWeapon		= dataTable.GetDataByInt(arrayData, "MaxUpgradeWeapon");
		data.MaxUpgradeBomb			= dataTable.GetDataByInt(arrayData, "MaxUpgradeBomb");
		data.MaxUpgradeAbility		= dataTable.GetDataByInt(arrayData, "MaxUpgradeAbility");
		data.BombPower				= dataTable.GetDataByInt(arrayData, "BombPower");
		data.BombTicDamage			= dataTable.GetDataByInt(arrayData, "BombTicDamage");
		data.ChargeBP				= dataTable.GetDataByInt(arrayData, "ChargeBP");
		// The int cell becomes a bool: any value above zero is true, and 0 or a negative value is
		// false.
		data.IsFullBPStart			= dataTable.GetDataByInt(arrayData, "IsFullBPStart") > 0;
		data.HitSafetyTime			= dataTable.GetDataByInt(arrayData, "HitSafetyTime");
		return data;
	}
}
#endregion

#region [Upgrade Weapon]
/// <summary>
/// Holds one weapon upgrade level for a plane. It is keyed by PartsID and PlaneID, with PartsLevel,
/// NextUpgrade and RequireCore copied straight from their columns.
/// </summary>
[Serializable]
public class QDataUpGradeWeapon
{
	public int PartsID;
	public int PlaneID;
	public int PartsLevel;
	public int NextUpgrade;
	public int RequireCore;

	public static QDataUpGradeWeapon Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataUpGradeWeapon()
		{
			PartsID = dataTable.GetDataByInt(arrayData, "PartsID"),
			PlaneID = dataTable.GetDataByInt(arrayData, "PlaneID"),
			PartsLevel = dataTable.GetDataByInt(arrayData, "PartsLevel"),
			NextUpgrade = dataTable.GetDataByInt(arrayData, "NextUpgrade"),
			RequireCore = dataTable.GetDataByInt(arrayData, "RequireCore")
		};
	}
}
#endregion

#region [Upgrade Ability]
/// <summary>
/// Uses the same five columns as the weapon upgrade row but belongs to the ability table. Create
/// reads them with the same lookups, so the two classes stay interchangeable in shape.
/// </summary>
[Serializable]
public class QDataUpGradeAbility
{
	public int PartsID;
	public int PlaneID;
	public int PartsLevel;
	public int NextUpgrade;
	public int RequireCore;

	public static QDataUpGradeAbility Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataUpGradeAbility()
		{
			PartsID = dataTable.GetDataByInt(arrayData, "PartsID"),
			PlaneID = dataTable.GetDataByInt(arrayData, "PlaneID"),
			PartsLevel = dataTable.GetDataByInt(arrayData, "PartsLevel"),
			NextUpgrade = dataTable.GetDataByInt(arrayData, "NextUpgrade"),
			RequireCore = dataTable.GetDataByInt(arrayData, "RequireCore")
		};
	}
}
#endregion

#region [Upgrade Bomb]
/// <summary>
/// Extends the shared five-column upgrade layout with two bomb bonuses, AddBombPower and
/// AddBombTickDamage, read as ints.
/// </summary>
[Serializable]
public class QDataUpGradeBomb
{
	public int PartsID;
	public int PlaneID;
	public int PartsLevel;
	public int NextUpgrade;
	public int RequireCore;
	public int AddBombPower;
	public int AddBombTickDamage;

	public static QDataUpGradeBomb Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataUpGradeBomb()
		{
			PartsID = dataTable.GetDataByInt(arrayData, "PartsID"),
			PlaneID = dataTable.GetDataByInt(arrayData, "PlaneID"),
			PartsLevel = dataTable.GetDataByInt(arrayData, "PartsLevel"),
			NextUpgrade = dataTable.GetDataByInt(arrayData, "NextUpgrade"),
			RequireCore = dataTable.GetDataByInt(arrayData, "RequireCore"),
			AddBombPower = dataTable.GetDataByInt(arrayData, "AddBombPower"),
			AddBombTickDamage = dataTable.GetDataByInt(arrayData, "AddBombTickDamage")
		};
	}
}
#endregion

#region [Weapon Add Shot]
/// <summary>
/// Holds one extra-shot level for a plane.
/// </summary>
[Serializable]
public class QDataWeaponAddShot
{
	public int AddShotID;
	public int PlaneID;
	public int Level;
	public int ShotCooltime;
	public string ShotType;
	public int ShotCount;
	public int ShotDamage;
	public float ColliderSize;
	public string ShotFX;

	/// <summary>
	/// ShotType and ShotFX stay raw strings, unlike the enum columns elsewhere, so an unexpected
	/// value here never throws. ColliderSize is the only column read as a float.
	/// </summary>
	public static QDataWeaponAddShot Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataWeaponAddShot()
		{
			AddShotID = dataTable.GetDataByInt(arrayData, "AddShotID"),
			PlaneID = dataTable.GetDataByInt(arrayData, "PlaneID"),
			Level = dataTable.GetDataByInt(arrayData, "Level"),
			ShotCooltime = dataTable.GetDataByInt(arrayData, "ShotCooltime"),
			ShotType = dataTable.GetDataByString(arrayData, "ShotType"),
			ShotCount = dataTable.GetDataByInt(arrayData, "ShotCount"),
			ShotDamage = dataTable.GetDataByInt(arrayData, "ShotDamage"),
			ColliderSize = dataTable.GetDataByFloat(arrayData, "ColliderSize"),
			ShotFX = dataTable.GetDataByString(arrayData, "ShotFX")
		};
	}
}
#endregion

#region [Sub Ability]
/// <summary>
/// Holds one sub weapon's catalogue row: type, names, purchase terms, upgrade cap and one step-up
/// option.
/// </summary>
[Serializable]
public class QDataSubAbility
{
	public int SubID;
	public SUB_TYPE SubType;
	public string SubName;
	public string Class;
	public string Script;
	public string Icon_Resource;
	public BUY_TYPE BuyType;
	public int Price;
	public int MaxUpgradeSub;
	public STEPUP_TYPE StepUPType;
	public int StepUpSub;
	public int StepUpPrice;

	/// <summary>
	/// Three cells go through Enum.Parse: SubType, BuyType and StepUPType. A single unmatched name
	/// in any of them throws and no object is returned. Unlike the plane row, this table has one
	/// unnumbered StepUPType, StepUpSub and StepUpPrice.
	/// </summary>
	public static QDataSubAbility Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataSubAbility()
		{
			SubID = dataTable.GetDataByInt(arrayData, "SubID"),
			SubType = (SUB_TYPE)Enum.Parse(typeof(SUB_TYPE), dataTable.GetDataByString(arrayData, "SubType")),
			SubName = dataTable.GetDataByString(arrayData, "SubName"),
			Class = dataTable.GetDataByString(arrayData, "Class"),
			Script = dataTable.GetDataByString(arrayData, "Script"),
			Icon_Resource = dataTable.GetDataByString(arrayData, "Icon_Resource"),
			BuyType = (BUY_TYPE)Enum.Parse(typeof(BUY_TYPE), dataTable.GetDataByString(arrayData, "BuyType")),
			Price = dataTable.GetDataByInt(arrayData, "Price"),
			MaxUpgradeSub = dataTable.GetDataByInt(arrayData, "MaxUpgradeSub"),
			StepUPType = (STEPUP_TYPE)Enum.Parse(typeof(STEPUP_TYPE), dataTable.GetDataByString(arrayData, "StepUPType")),
			StepUpSub = dataTable.GetDataByInt(arrayData, "StepUpSub"),
			StepUpPrice = dataTable.GetDataByInt(arrayData, "StepUpPrice")
		};
	}
}
#endregion

#region [Enemy Ability]
/// <summary>
/// Holds one regular enemy row. AttackType is a plain int here, while the boss skill row parses its
/// attack type into an enum.
/// </summary>
[Serializable]
public class QDataEnemyAbility
{
	public int    EnemyID;
	public string EnemyName;
	public int    EnemyType;
    public int	Level;
	public int    HP;
	public int	AttackType;
	public int 	AttackCount;
	public int    Attack;
	public float 	AttackStart;
	public int    AttackCool;
	public int    BodyDamage;
	public string 	ShotFX;
	public float  ShotSpeed;
	public float 	QuickshotTime;
	public int    StreamPoint;
	public int 	Score;
	public int 	LootCount;
	public int 	LootZem;
	public int 	LootItem;

	/// <summary>
	/// AttackStart, ShotSpeed and QuickshotTime are read as floats and every other number as an
	/// int. Each field comes from its own independent lookup, so the initializer order, which
	/// differs from the field order, has no effect on the result.
	/// </summary>
	public static QDataEnemyAbility Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataEnemyAbility()
		{
			EnemyID = dataTable.GetDataByInt(arrayData, "EnemyID"),
			EnemyName = dataTable.GetDataByString(arrayData, "EnemyName"),
			EnemyType = dataTable.GetDataByInt(arrayData, "EnemyType"),
            Level = dataTable.GetDataByInt(arrayData, "Level"),
            HP = dataTable.GetDataByInt(arrayData, "HP"),
			AttackType = dataTable.GetDataByInt(arrayData, "AttackType"),
			AttackCount = dataTable.GetDataByInt(arrayData, "AttackCount"),
			Attack = dataTable.GetDataByInt(arrayData, "Attack"),
			AttackStart = dataTable.GetDataByFloat(arrayData, "AttackStart"),
			AttackCool = dataTable.GetDataByInt(arrayData, "AttackCool"),
			BodyDamage = dataTable.GetDataByInt(arrayData, "BodyDamage"),
			QuickshotTime = dataTable.GetDataByFloat(arrayData, "QuickshotTime"),
            ShotFX = dataTable.GetDataByString(arrayData, "ShotFX"),
			ShotSpeed = dataTable.GetDataByFloat(arrayData, "ShotSpeed"),
			StreamPoint = dataTable.GetDataByInt(arrayData, "StreamPoint"),
			Score = dataTable.GetDataByInt(arrayData, "Score"),
			LootCount = dataTable.GetDataByInt(arrayData, "LootCount"),
			LootZem = dataTable.GetDataByInt(arrayData, "LootZem"),
			LootItem = dataTable.GetDataByInt(arrayData, "LootItem")
		};
	}
}
#endregion

#region [Boss Ability]
/// <summary>
/// Holds one boss row, with up to ten skill IDs and five part IDs referenced by number.
/// </summary>
[Serializable]
public class QDataBossAbility
{
	public int BossID;
	public string BossName;
	public BOSS_TYPE BossType;
	public int Level;
	public int HP;
	public int Armor;
	public int BodyDamage;
	public int Score;
	public int LootCount;
	public int LootZem;
	public int LootItem;
	public bool IsBoss;
	/// <summary>
	/// These arrays are sized 10 and 5 at construction to match the ten Skill columns and five
	/// Parts columns that Create reads.
	/// </summary>
	public int[] SkillID = new int[10];
	public int[] Parts = new int[5];

	public static QDataBossAbility Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		// Fills the arrays before Score and the loot fields, but every assignment is an
		// independent lookup, so the order is free.
		QDataBossAbility data 	= new QDataBossAbility();
		data.BossID 				= dataTable.GetDataByInt(arrayData, "BossID");
		data.BossName 			= dataTable.GetDataByString(arrayData, "BossName");
		// BossType must be a BOSS_TYPE member name, and this Enum.Parse throws on anything else.
		data.BossType 			= (BOSS_TYPE)Enum.Parse(typeof(BOSS_TYPE), dataTable.GetDataByString(arrayData,"BossType"));
		data.Level 				= dataTable.GetDataByInt(arrayData, "Level");
		data.HP 					= dataTable.GetDataByInt(arrayData, "HP");
		data.Armor 				= dataTable.GetDataByInt(arrayData, "Armor");
		data.BodyDamage 			= dataTable.GetDataByInt(arrayData, "BodyDamage");
		// Skill1 through Skill10 map to indices 0 through 9. For example, "Skill4" goes into
		// SkillID[3].
		data.SkillID[0] 			= dataTable.GetDataByInt(arrayData, "Skill1");
		data.SkillID[1] 			= dataTable.GetDataByInt(arrayData, "Skill2");
		data.SkillID[2] 			= dataTable.GetDataByInt(arrayData, "Skill3");
		data.SkillID[3] 			= dataTable.GetDataByInt(arrayData, "Skill4");
		data.SkillID[4] 			= dataTable.GetDataByInt(arrayData, "Skill5");
		data.SkillID[5] 			= dataTable.GetDataByInt(arrayData, "Skill6");
		data.SkillID[6] 			= dataTable.GetDataByInt(arrayData, "Skill7");
		data.SkillID[7] 			= dataTable.GetDataByInt(arrayData, "Skill8");
		data.SkillID[8] 			= dataTable.GetDataByInt(arrayData, "Skill9");
		data.SkillID[9] 			= dataTable.GetDataByInt(arrayData, "Skill10");
		// Parts1 through Parts5 map to indices 0 through 4. The values are copied as read, with no
		// filtering of empty slots.
		data.Parts[0] 			= dataTable.GetDataByInt(arrayData, "Parts1");
		data.Parts[1] 			= dataTable.GetDataByInt(arrayData, "Parts2");
		data.Parts[2] 			= dataTable.GetDataByInt(arrayData, "Parts3");
		data.Parts[3] 			= dataTable.GetDataByInt(arrayData, "Parts4");
		data.Parts[4] 			= dataTable.GetDataByInt(arrayData, "Parts5");
		data.Score				= dataTable.GetDataByInt(arrayData, "Score");
		data.LootCount 			= dataTable.GetDataByInt(arrayData, "LootCount");
		data.LootZem 			= dataTable.GetDataByInt(arrayData, "LootZem");
		data.LootItem 			= dataTable.GetDataByInt(arrayData, "LootItem");
		// The column is spelled "Isboss" with a lowercase b, and the lookup needs that exact name.
		// Any value above zero is true.
		data.IsBoss 				= dataTable.GetDataByInt(arrayData, "Isboss") > 0;
		return data;
	}
}
#endregion

#region [Boss Skill]
/// <summary>
/// Holds one boss skill row: targeting, attack pattern, counts, timings, angles and summon
/// settings.
/// </summary>
[Serializable]
public class QDataBossSkill
{
	public int    SkillID;
	public string SkillName;
	public int    SkillType;
	public BOSS_PARTS_TYPE DestroyParts;
	public int    MoveType;
	public BOSS_ATTACK_TYPE AttackType;
	public int    Damage;
	public int    UseCount;
	public int    UseDelay;
	public int    BulletCount;
	public int 	SummonCount;
	public int 	SummonLevel;
	public int    SkillTime;
	public int 	AbnormalValue;
	public int 	AbnormalTime;
	public int	HP;
	public int    AddSpeed;
	public float	StartAngle;
	public float	EndAngle;
	public string 	SkillAnimation;
	public float	BulletSpeed;
	public int    ShotPoint;
	public int    PointCount;

	/// <summary>
	/// Two fields take columns with different names: Damage reads "SkillDamage" and SkillAnimation
	/// reads "Animation". DestroyParts and AttackType go through Enum.Parse and throw on unknown
	/// names. StartAngle, EndAngle and BulletSpeed are the only float columns.
	/// </summary>
	public static QDataBossSkill Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataBossSkill()
		{
			SkillID = dataTable.GetDataByInt(arrayData, "SkillID"),
			SkillName = dataTable.GetDataByString(arrayData, "SkillName"),
			SkillType = dataTable.GetDataByInt(arrayData, "SkillType"),
			DestroyParts = (BOSS_PARTS_TYPE)Enum.Parse(typeof(BOSS_PARTS_TYPE), dataTable.GetDataByString(arrayData,"DestroyParts")),
			MoveType = dataTable.GetDataByInt(arrayData, "MoveType"),
			AttackType = (BOSS_ATTACK_TYPE)Enum.Parse(typeof(BOSS_ATTACK_TYPE), dataTable.GetDataByString(arrayData,"AttackType")),
			Damage = dataTable.GetDataByInt(arrayData, "SkillDamage"),
			UseCount = dataTable.GetDataByInt(arrayData, "UseCount"),
			UseDelay = dataTable.GetDataByInt(arrayData, "UseDelay"),
			BulletCount = dataTable.GetDataByInt(arrayData, "BulletCount"),
			SummonCount = dataTable.GetDataByInt(arrayData, "SummonCount"),
			SummonLevel = dataTable.GetDataByInt(arrayData, "SummonLevel"),
			SkillTime = dataTable.GetDataByInt(arrayData, "SkillTime"),
			AbnormalValue= dataTable.GetDataByInt(arrayData, "AbnormalValue"),
			AbnormalTime= dataTable.GetDataByInt(arrayData, "AbnormalTime"),
			HP = dataTable.GetDataByInt(arrayData, "HP"),
			AddSpeed = dataTable.GetDataByInt(arrayData, "AddSpeed"),
			StartAngle = dataTable.GetDataByFloat(arrayData, "StartAngle"),
			EndAngle = dataTable.GetDataByFloat(arrayData, "EndAngle"),
			SkillAnimation = dataTable.GetDataByString(arrayData, "Animation"),
			BulletSpeed = dataTable.GetDataByFloat(arrayData, "BulletSpeed"),
			ShotPoint = dataTable.GetDataByInt(arrayData, "ShotPoint"),
			PointCount = dataTable.GetDataByInt(arrayData, "PointCount")
		};
	}
}
#endregion

#region [Boss Parts Ability]
/// <summary>
/// Holds one boss part row, with its own HP, an HP share value, the damage dealt when it is
/// destroyed, and up to two skill IDs.
/// </summary>
[Serializable]
public class  QDataBossPartsAbility
{
	public int    PartsID;
	public string PartsName;
	public BOSS_PARTS_TYPE PartsType;
	public int	HP;
	public int	ShareBossHP;
	public int    DestructDamage;
	public int	BlindType;
	public int[]  SkillIDs = new int[2];

	/// <summary>
	/// PartsType is parsed into BOSS_PARTS_TYPE, the same enum the skill row uses for DestroyParts,
	/// and an unknown name throws.
	/// </summary>
	public static QDataBossPartsAbility Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataBossPartsAbility data 	= new QDataBossPartsAbility();
		data.PartsID 				= dataTable.GetDataByInt(arrayData, "PartsID");
		data.PartsName 				= dataTable.GetDataByString(arrayData, "PartsName");
		data.PartsType 				= (BOSS_PARTS_TYPE)Enum.Parse(typeof(BOSS_PARTS_TYPE), dataTable.GetDataByString(arrayData, "PartsType"));
		data.HP 						= dataTable.GetDataByInt(arrayData, "HP");
		data.ShareBossHP 			= dataTable.GetDataByInt(arrayData, "ShareBossHP");
		data.DestructDamage 			= dataTable.GetDataByInt(arrayData, "DestructDamage");
		// The first skill column is named "Skill" with no number, while the second is "Skill2".
		// Renaming the first to "Skill1" in the table would break this lookup.
		data.SkillIDs[0] 				= dataTable.GetDataByInt(arrayData, "Skill");
		data.SkillIDs[1]				= dataTable.GetDataByInt(arrayData, "Skill2");
		data.BlindType          		= dataTable.GetDataByInt(arrayData, "BlindType");
		return data;
	}
}
#endregion

#region [Enemy and Boss zem rate]
/// <summary>
/// Holds one zem loot row keyed by LootZemID, which the LootZem field of an enemy or boss row can
/// hold.
/// </summary>
[Serializable]
public class QDataLootZem
{
	public int LootZemID;
	public int[] Zem = new int[4]; // 각각 zem 갯수별 확률

	/// <summary>
	/// Zem1 through Zem4 fill indices 0 through 3. The values are stored as read, and nothing
	/// checks that they sum to any total.
	/// </summary>
	public static QDataLootZem Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataLootZem data = new QDataLootZem();
		data.LootZemID = dataTable.GetDataByInt(arrayData, "LootZemID");
		data.Zem[0] = dataTable.GetDataByInt(arrayData, "Zem1");
		data.Zem[1] = dataTable.GetDataByInt(arrayData, "Zem2");
		data.Zem[2] = dataTable.GetDataByInt(arrayData, "Zem3");
		data.Zem[3] = dataTable.GetDataByInt(arrayData, "Zem4");

		return data;
	}
}
#endregion

#region [Enemy and Boss item rate]
/// <summary>
/// Holds one item loot row as a list of item type and rate pairs, built from the LootItemType enum
/// rather than from fixed fields.
/// </summary>
[Serializable]
public class QDataLootItem
{
	public int LootItemID;

	/// <summary>
	/// Pairs one LootItemType with its int rate read from the row.
	/// </summary>
	public class ItemRate 
	{
		public LootItemType ItemType; // 아이템 타입
		public int Rate;
	}

	public List<ItemRate> LootData = new List<ItemRate>();

	/// <summary>
	/// Starts from an empty LootData list on the new object, so each call yields exactly one entry
	/// per value that Enum.GetValues returns for LootItemType.
	/// </summary>
	public static QDataLootItem Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataLootItem data = new QDataLootItem();
		data.LootItemID = dataTable.GetDataByInt(arrayData,"LootItemID");

		// Enum.GetValues returns the members sorted by underlying value, so LootData follows that
		// order and not the declaration order. Adding a member to LootItemType makes Create read a
		// new column.
		foreach(LootItemType itemType in Enum.GetValues(typeof(LootItemType)))
		{
			ItemRate rate = new ItemRate();

			rate.ItemType = itemType;
			// The column name is the member's ToString() text. For example, a member named Bomb
			// would be read from a column titled "Bomb", so each member needs a column spelled
			// exactly like it.
			rate.Rate = dataTable.GetDataByInt(arrayData, itemType.ToString());

			data.LootData.Add(rate);
		}

		return data;
	}
}
#endregion

#region [Boss Apper]
/// <summary>
/// Holds one boss spawn row: a spawn time, up to three boss IDs and a stage script string.
/// </summary>
[Serializable]
public class QDataBossApper
{
	public int SpawnID;
	public int SpawnTime;
	public int BossID01;
	public int BossID02;
	public int BossID03;
	public string StageScript;

	/// <summary>
	/// Boss1, Boss2 and Boss3 are read into BossID01, BossID02 and BossID03. The field names use
	/// two digits while the columns use one.
	/// </summary>
	public static QDataBossApper Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataBossApper()
		{
			SpawnID = dataTable.GetDataByInt(arrayData,"SpawnID"),
			SpawnTime = dataTable.GetDataByInt(arrayData,"SpawnTime"),
			BossID01 = dataTable.GetDataByInt(arrayData,"Boss1"),
			BossID02 = dataTable.GetDataByInt(arrayData,"Boss2"),
			BossID03 = dataTable.GetDataByInt(arrayData,"Boss3"),
			StageScript = dataTable.GetDataByString(arrayData,"StageScript")
		};
	}
}
#endregion

#region [Enemy Apper]
/// <summary>
/// Holds one enemy wave row: three appear patterns with their spawn positions and disappear types,
/// and fifteen enemy slots, each with a move type.
/// </summary>
[Serializable]
public class QDataEnemyAppear
{
	public int 	SpawnID;
	public int 	SpawnTime;
	/// <summary>
	/// The arrays are sized 3 and 15 at construction, and the loop bounds in Create repeat those
	/// literals, so the sizes and the loops must change together.
	/// </summary>
	public int[] AppearPattern 	= new int[3]; 
	public int[] SpawnPosition	= new int[3];
	public int[] DisappearType	= new int[3];
	public int[] Enemy 			= new int[15];
	public int[] MoveType 		= new int[15];

	public static QDataEnemyAppear Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataEnemyAppear data 	= new QDataEnemyAppear();
		data.SpawnID 			= dataTable.GetDataByInt(arrayData,"SpawnID");
		data.SpawnTime 			= dataTable.GetDataByInt(arrayData,"SpawnTime");

		// Reads single-digit column names. For example, i = 2 reads "AppearPattern3",
		// "SpawnPosition3" and "DisappearType3", so the three arrays line up by index.
		for(int i = 0; i < 3; i++)
		{
			data.AppearPattern[i] = dataTable.GetDataByInt(arrayData, string.Format("AppearPattern{0}", i+1));
			data.SpawnPosition[i] = dataTable.GetDataByInt(arrayData, string.Format("SpawnPosition{0}", i+1));
			data.DisappearType[i] = dataTable.GetDataByInt(arrayData, string.Format("DisappearType{0}", i+1));
		}

		// These columns use the "00" format, which zero-pads to two digits: i = 0 reads "Enemy01"
		// and "Move01", and i = 14 reads "Enemy15" and "Move15". Enemy[i] and MoveType[i] describe
		// the same slot.
		for(int i = 0; i < 15; i++)
		{
			data.Enemy[i] = dataTable.GetDataByInt(arrayData, string.Format("Enemy{0:00}", i+1));
			data.MoveType[i] = dataTable.GetDataByInt(arrayData, string.Format("Move{0:00}", i+1));
		}

		return data;
	}
}
#endregion

#region [Stream Apper]
/// <summary>
/// Holds only SpawnID from its row; no other column of that table is read here.
/// </summary>
[Serializable]
public class QDataStreamAppear
{
	public int SpawnID;

	public static QDataStreamAppear Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataStreamAppear()
		{
			SpawnID = dataTable.GetDataByInt(arrayData,"SpawnID")
		};
	}
}
#endregion

#region [인게임아이템]
/// <summary>
/// Holds one in-game pickup row. It carries both a percentage and a flat value, a category, a buff
/// duration and a script string.
/// </summary>
[Serializable]
public class QDataInGameItem
{
	public int ItemID;
	public string ItemName;
	public int PercentValue;
	public int IntValue;
	public INGAME_ITEM_CATEGORY Category;
	public int BuffTime;
	public string ItemScript;

	/// <summary>
	/// Category is the only enum cell and must name an INGAME_ITEM_CATEGORY member, or Enum.Parse
	/// throws.
	/// </summary>
	public static QDataInGameItem Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataInGameItem()
		{
			ItemID 			= dataTable.GetDataByInt(arrayData, "ItemID"),
			ItemName 		= dataTable.GetDataByString(arrayData, "ItemName"),
			PercentValue 	= dataTable.GetDataByInt(arrayData, "PercentValue"),
			IntValue 		= dataTable.GetDataByInt(arrayData, "IntValue"),
			Category 		= (INGAME_ITEM_CATEGORY)Enum.Parse(typeof(INGAME_ITEM_CATEGORY), dataTable.GetDataByString(arrayData,"Category")),
			BuffTime 		= dataTable.GetDataByInt(arrayData, "BuffTime"),
			ItemScript 		= dataTable.GetDataByString(arrayData, "ItemScript")
		};
	}
}
#endregion

#region [상점]
/// <summary>
/// Holds one shop listing: what it shows, which item group and item it sells, its price and
/// currency, what the buyer receives, and whether it can be bought more than once.
/// </summary>
public class QDataStore
{
	public int StoreID;
	public string GoodsName;
	public STORE_UITYPE UIType;
	public STOREITEM_ITEMGROUP ItemGroup;
	public int StoreItemID;
	public BUY_TYPE PriceType;
	public int Price;
	public STORE_RETURN_TYPE ReturnType;
	public int BaseQuantity;
	public string Bonus;
	public int TotalCount;
	public bool OverlapBuyAvailable;
	public string Icon_Resource;

	/// <summary>
	/// Four cells go through Enum.Parse (UIType, ItemGroup, PriceType and ReturnType), and any
	/// unmatched name throws. Bonus stays an unparsed string.
	/// </summary>
	public static QDataStore Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		// OverlapBuyAvailable is true only when the cell equals "YES" exactly, because string ==
		// is an ordinal, case-sensitive comparison. "yes", "Y", "1" or an empty cell all give
		// false.
		return new QDataStore()
		{
			StoreID = dataTable.GetDataByInt(arrayData, "StoreID"),
			GoodsName = dataTable.GetDataByString(arrayData, "GoodsName"),
			UIType = (STORE_UITYPE)Enum.Parse(typeof(STORE_UITYPE), dataTable.GetDataByString(arrayData, "UIType")),
			ItemGroup = (STOREITEM_ITEMGROUP)Enum.Parse(typeof(STOREITEM_ITEMGROUP), dataTable.GetDataByString(arrayData, "ItemGroup")),
			StoreItemID = dataTable.GetDataByInt(arrayData, "StoreItemID"),
			PriceType = (BUY_TYPE)Enum.Parse(typeof(BUY_TYPE), dataTable.GetDataByString(arrayData, "PriceType")),
			Price = dataTable.GetDataByInt(arrayData, "Price"),
			ReturnType = (STORE_RETURN_TYPE)Enum.Parse(typeof(STORE_RETURN_TYPE), dataTable.GetDataByString(arrayData, "ReturnType")),
			BaseQuantity = dataTable.GetDataByInt(arrayData, "BaseQuantity"),
			Bonus = dataTable.GetDataByString(arrayData, "Bonus"),
			TotalCount = dataTable.GetDataByInt(arrayData, "TotalCount"),
			OverlapBuyAvailable = dataTable.GetDataByString(arrayData, "OverlapBuyAvailable") == "YES" ? true : false,
			Icon_Resource = dataTable.GetDataByString(arrayData, "Icon_Resource"),
		};
	}
}
#endregion

#region [물품]
/// <summary>
/// Holds one purchasable item's effect: how it is used, its damage, the kind and size of its value,
/// a cooldown and a return type.
/// </summary>
[Serializable]
public class QDataStoreItem
{
	public int ItemID;
	public string ItemName;
	public STOREITEM_USETYPE UseType;
	public int Damage;
	public STOREITEM_VALUETYPE ValueType;
	public int Value;
	public int Cooltime;
	public STORE_RETURN_TYPE ReturnType;
	public string ScriptDetail;

	/// <summary>
	/// UseType, ValueType and ReturnType are parsed enums, and ReturnType uses the same
	/// STORE_RETURN_TYPE as the shop listing row.
	/// </summary>
	public static QDataStoreItem Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataStoreItem()
		{
			ItemID = dataTable.GetDataByInt(arrayData, "ItemID"),
			ItemName = dataTable.GetDataByString(arrayData, "ItemName"),
			UseType = (STOREITEM_USETYPE)Enum.Parse(typeof(STOREITEM_USETYPE), dataTable.GetDataByString(arrayData, "UseType")),
			Damage = dataTable.GetDataByInt(arrayData, "Damage"),
			ValueType = (STOREITEM_VALUETYPE)Enum.Parse(typeof(STOREITEM_VALUETYPE), dataTable.GetDataByString(arrayData, "ValueType")),
			Value = dataTable.GetDataByInt(arrayData, "Value"),
			Cooltime = dataTable.GetDataByInt(arrayData, "Cooltime"),
			ReturnType = (STORE_RETURN_TYPE)Enum.Parse(typeof(STORE_RETURN_TYPE), dataTable.GetDataByString(arrayData, "ReturnType")),
			ScriptDetail = dataTable.GetDataByString(arrayData, "ScriptDetail"),
		};
	}
}
#endregion

#region [구조대 AI]
/// <summary>
/// Holds one AI profile with eighteen timing values in BattleTime.
/// </summary>
[Serializable]
public class QDataLegionAI
{
	public int ID;
	public string AI_Name;
	public int[] BattleTime = new int[18];

	public static QDataLegionAI Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataLegionAI data = new QDataLegionAI();
		data.ID = dataTable.GetDataByInt(arrayData, "ID");
		data.AI_Name = dataTable.GetDataByString(arrayData, "AI_Name");

		// The loop runs to BattleTime.Length, so the array size alone decides how many columns are
		// read. With 18 it reads "Time1" through "Time18" into indices 0 through 17, and growing
		// the array would require matching columns.
		for(int i=0; i< data.BattleTime.Length; i++)
		{
			data.BattleTime[i] = dataTable.GetDataByInt(arrayData, "Time"+(i+1));
		}

		return data;
	}
}
#endregion

#region [업적]
/// <summary>
/// Holds one achievement row: a name, a title type parsed from text, a target value and a script
/// string.
/// </summary>
[Serializable]
public class QDataAchievement
{
	public int AchievementID;
	public string Achievement_Name;
	public ACHIEVEMENT_TITLETYPE Title_Type;
	public int Value;
	public string Script;

	/// <summary>
	/// Title_Type must name an ACHIEVEMENT_TITLETYPE member, and Enum.Parse throws otherwise.
	/// </summary>
	public static QDataAchievement Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataAchievement()
		{
			AchievementID = dataTable.GetDataByInt(arrayData, "AchievementID"),
			Achievement_Name = dataTable.GetDataByString(arrayData, "Achievement_Name"),
			Title_Type = (ACHIEVEMENT_TITLETYPE)Enum.Parse(typeof(ACHIEVEMENT_TITLETYPE), dataTable.GetDataByString(arrayData, "Title_Type")),
			Value = dataTable.GetDataByInt(arrayData, "Value"),
			Script = dataTable.GetDataByString(arrayData, "Script")
		};
	}
}
#endregion

#region [CheckMessage]
/// <summary>
/// Holds one dialog message: an ID, a name key, a UI type as a raw int, the text, and up to three
/// choice labels.
/// </summary>
[Serializable]
public class QDataMessage
{
	public int 	MID;
	public string 	IDName;
	public int 	UIType;
	public string 	Context;
	public string[] Select = new string[3];

	public static QDataMessage Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataMessage data = new QDataMessage();
		data.MID 			= dataTable.GetDataByInt(arrayData,"MID");
		data.IDName 		= dataTable.GetDataByString(arrayData,"IDName");
		data.UIType 		= dataTable.GetDataByInt(arrayData,"UIType");
		data.Context 		= dataTable.GetDataByString(arrayData,"Context");

		// The choice columns use two-digit numbers, "Select01" to "Select03", mapped to indices 0
		// to 2 of the three-slot array.
		data.Select[0] 	= dataTable.GetDataByString(arrayData,"Select01");
		data.Select[1] 	= dataTable.GetDataByString(arrayData,"Select02");
		data.Select[2] 	= dataTable.GetDataByString(arrayData,"Select03");

		return data;
	}
}
#endregion

#region [HUD System Message Data]
/// <summary>
/// Holds one HUD system message with only an ID, a name key and its text.
/// </summary>
[Serializable]
public class QDataSysMessage
{
	public int MID;
	public string IDName;
	public string Context;

	public static QDataSysMessage Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataSysMessage()
		{
			MID = dataTable.GetDataByInt(arrayData, "MID"),
			IDName = dataTable.GetDataByString(arrayData, "IDName"),
			Context = dataTable.GetDataByString(arrayData, "Context"),
		};
	}
}
#endregion

#region [UIText]
/// <summary>
/// Holds one UI string, adding a Description column to the same MID, IDName and Context layout used
/// by the message rows.
/// </summary>
[Serializable]
public class QDataUIText
{
	public int 	MID;
	public string 	IDName;
	public string 	Context;
	public string 	Description;

	public static QDataUIText Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataUIText data 		= new QDataUIText();
		data.MID 				= dataTable.GetDataByInt(arrayData,"MID");
		data.IDName				= dataTable.GetDataByString(arrayData,"IDName");
		data.Context 			= dataTable.GetDataByString(arrayData,"Context");
		data.Description		= dataTable.GetDataByString(arrayData,"Description");

		return data;
	}
}
#endregion

#region [SNSMessage]
/// <summary>
/// Holds one social message template: ID, name, an int message type, the text and three int value
/// types.
/// </summary>
[Serializable]
public class QDataSNSMessage
{
	public int 	MessageID;
	public string 		MessageName;
	public int 	    MessageType;
	public string		Context;
	public int 		ValueType0;
	public int 		ValueType1;
	public int 		ValueType2;

	/// <summary>
	/// ValueType0 to ValueType2 are numbered from zero, unlike most numbered columns in this file,
	/// which start at 1.
	/// </summary>
	public static QDataSNSMessage Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataSNSMessage()
		{
			MessageID 	= dataTable.GetDataByInt(arrayData,"MessageID"),
			MessageName = dataTable.GetDataByString(arrayData,"MessageName"),
			MessageType = dataTable.GetDataByInt(arrayData,"MessageType"),
			Context 	= dataTable.GetDataByString(arrayData,"Context"),
			ValueType0	= dataTable.GetDataByInt(arrayData,"ValueType0"),
			ValueType1	= dataTable.GetDataByInt(arrayData,"ValueType1"),
			ValueType2	= dataTable.GetDataByInt(arrayData,"ValueType2")
		};
	}
}
#endregion

#region [GiftBox]
/// <summary>
/// Holds one gift box row: the reward, its count, and separate normal and special rates, each with
/// its own period.
/// </summary>
[Serializable]
public class QDataGiftBox
{
	public int 		GiftID;
	public string 	GiftName;
	public int 		Count;
	public GIFTBOX_REWARDTYPE RewardType;
	public int 		RewardValue;
	public float 		NormalRate;
	public int 		NormalPeriod;
	public float 		SpecialRate;
	public int 		SpecialPeriod;
	public string 	Icon_Resource;
	public string 	Script;

	/// <summary>
	/// NormalRate and SpecialRate are read as floats, and the periods as ints. RewardType must name
	/// a GIFTBOX_REWARDTYPE member, or Enum.Parse throws.
	/// </summary>
	public static QDataGiftBox Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataGiftBox()
		{
			GiftID 		= dataTable.GetDataByInt(arrayData, "GiftID"),
			GiftName 	= dataTable.GetDataByString(arrayData, "GiftName"),
			Count 		= dataTable.GetDataByInt(arrayData, "Count"),
			RewardType 	= (GIFTBOX_REWARDTYPE)Enum.Parse(typeof(GIFTBOX_REWARDTYPE),dataTable.GetDataByString(arrayData, "RewardType")),
			RewardValue = dataTable.GetDataByInt(arrayData, "RewardValue"),

			NormalRate 	= dataTable.GetDataByFloat(arrayData, "NormalRate"),
			NormalPeriod = dataTable.GetDataByInt(arrayData, "NormalPeriod"),
			SpecialRate = dataTable.GetDataByFloat(arrayData, "SpecialRate"),
			SpecialPeriod = dataTable.GetDataByInt(arrayData, "SpecialPeriod"),

			Icon_Resource = dataTable.GetDataByString(arrayData, "Icon_Resource"),
			Script 		= dataTable.GetDataByString(arrayData, "Script"),
		};
	}
}
#endregion

#region [FriendList]
/// <summary>
/// Holds one friend list row: an int ID, an account string and a profile string.
/// </summary>
[Serializable]
public class QDataFriendList
{
	public int 	FriendID;
	public string 	AccountID;
	public string FriendProfile;

	public static QDataFriendList Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataFriendList()
		{
			FriendID 	 = dataTable.GetDataByInt(arrayData,"FriendID"),
			AccountID 	 = dataTable.GetDataByString(arrayData,"AccountID"),
			FriendProfile = dataTable.GetDataByString(arrayData, "FriendProfile")
		};
	}
}
#endregion

#region [Billing]
/// <summary>
/// Holds one billing product: a product ID string, a float price, a price type kept as raw text,
/// the currency kind and the amount granted.
/// </summary>
[Serializable]
public class QDataBilling
{
	public int 	ID;
	public string 	ProductID;
	public float 	Price;
	public string 	priceType;
	public BUY_TYPE CashType;
	public int 	Cash;

	/// <summary>
	/// The price type is stored as an unparsed string in the lowercase-named priceType field, while
	/// CashType is parsed into BUY_TYPE, the same enum the plane, sub and store rows use for
	/// prices.
	/// </summary>
	public static QDataBilling Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataBilling()
		{
			ID 			= dataTable.GetDataByInt(arrayData,"ID"),
			ProductID 	= dataTable.GetDataByString(arrayData,"ProductID"),
			Price 		= dataTable.GetDataByFloat(arrayData,"Price"),
			priceType	= dataTable.GetDataByString(arrayData,"PriceType"),
			CashType	= (BUY_TYPE)Enum.Parse(typeof(BUY_TYPE), dataTable.GetDataByString(arrayData, "CashType")),
			Cash 		= dataTable.GetDataByInt(arrayData,"Cash"),
		};
	}
}
#endregion

#region [일일 미션]
/// <summary>
/// Holds one daily mission row: an ID, a subject string, a target value and a script string.
/// </summary>
[Serializable]
public class QDataTodayMission
{
	public int 	MissionID;
	public string Subject;
	public int Value;
	public string Script;

	public static QDataTodayMission Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataTodayMission()
		{
			MissionID 	= dataTable.GetDataByInt(arrayData,"MissionID"),
			Subject 	= dataTable.GetDataByString(arrayData,"Subject"),
			Value 		= dataTable.GetDataByInt(arrayData,"Value"),
			Script 		= dataTable.GetDataByString(arrayData,"Script")
		};
	}
}
#endregion

#region [Helper Tip]
/// <summary>
/// Holds one help tip row, and its name key is an enum rather than a string.
/// </summary>
[Serializable]
public class QDataHelpTip
{
	public int 	MID;
	public eHelperTip 	IDName;
	public string 	Context;

	/// <summary>
	/// IDName is parsed into eHelperTip, so every tip row must be named after an existing member. A
	/// row whose name has no member throws, and the whole Create call fails.
	/// </summary>
	public static QDataHelpTip Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		return new QDataHelpTip()
		{
			MID			= dataTable.GetDataByInt(arrayData,"MID"),
			IDName 		= (eHelperTip )Enum.Parse(typeof(eHelperTip), dataTable.GetDataByString(arrayData,"IDName")),
			Context 	= dataTable.GetDataByString(arrayData, "Context")
		};
	}
}
#endregion
