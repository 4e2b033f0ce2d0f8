/*
 * Builds player ship descriptors from the game data tables held by QGameDataMgr.Get. A main ship's
 * plane type gives its plane id, and that id plus each level selects the weapon, ability and bomb
 * parts. A sub ship's type gives its sub id, and that id plus a level selects its upgrade row.
 */
using UnityEngine;

public class PlayerInfoHelper
{
	public static MainShipInfo CreateMainShip(int idx, MAIN_PLANE_TYPE planeType, int weaponLevel, int abilityLevel, int bombLevel)
    {
        // The plane id from this row keys all three upgrade lookups below.
        QDataPlaneAbility data      = QGameDataMgr.Get.FindPlaneAbilityData(planeType);
        int   planeId   = data.PlaneID;
        QDataUpGradeWeapon weaponData= QGameDataMgr.Get.FindUpgradeWeaponData(planeId, weaponLevel);
        int   weaponId  = weaponData.PartsID;
        QDataUpGradeAbility abilityData  = QGameDataMgr.Get.FindUpgradeAbilityData(planeId, abilityLevel);
        int   abilityId = abilityData.PartsID;
        QDataUpGradeBomb bombData  = QGameDataMgr.Get.FindUpgradeBombData(planeId, bombLevel);
        int   bombId    = bombData.PartsID;

        MainShipInfo info = new MainShipInfo
        {
            Idx = idx,
            Id = planeId,
            Weapon  = new WeaponInfo { Id = weaponId },
            Ability = new AbilityInfo { Id = abilityId },
            Bomb    = new BombInfo { Id = bombId },
        };

        return info;
    }

    public static SubShipInfo CreateSubShip(int idx, SUB_TYPE subType, int level)
    {
        // The -1 start value is always replaced by the table's SubID.
        int id = -1;
        QDataSubAbility data   = QGameDataMgr.Get.FindSubAbilityData(subType);
        id   = data.SubID;
        // Id keeps the sub id, while LevelId takes the UpgradeID of the row chosen by the level.
        QDataUpGradeSub subData= QGameDataMgr.Get.FindUpgradeSubData(id, level);
        SubShipInfo info = new SubShipInfo
        {
            Idx     = idx,
            Id      = id,
            LevelId = subData.UpgradeID,
        };

        return info;
    }
}
