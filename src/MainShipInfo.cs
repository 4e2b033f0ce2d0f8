/*
 * Describes a player ship by its index, id, lock state and its weapon, ability and bomb parts.
 * From these it derives the static plane data and the upgrade status.
 */
using UnityEngine;

public class MainShipInfo
{
	public int Idx { get; set; }
	public int Id { get; set; }
	public bool IsLocked { get; set; }
	public WeaponInfo Weapon;
	public AbilityInfo Ability;
	public BombInfo Bomb;

	public MainShipInfo() {	}
	public MainShipInfo(MainShipInfo lMainShipInfo)
	{
		Id = lMainShipInfo.Id;
		Idx = lMainShipInfo.Idx;
		this.IsLocked = lMainShipInfo.IsLocked;

		// The parts are rebuilt through their own copy constructors, so the copy holds new part
		// objects rather than the source's references.
		Weapon = new WeaponInfo(lMainShipInfo.Weapon);
		Ability = new AbilityInfo(lMainShipInfo.Ability);
		Bomb = new BombInfo(lMainShipInfo.Bomb);
	}

	public QDataPlaneAbility Detail
	{
		get { return QGameDataMgr.Get.FindPlaneAbilityData(Id); }
	}

	public bool IsMaxLevel
	{
		get { return Weapon.IsMaxLevel && Ability.IsMaxLevel && Bomb.IsMaxLevel; }
	}

	public bool IsPartsUpgrade
	{
		get { return Weapon.IsUpgradeParts || Ability.IsUpgradeParts || Bomb.IsUpgradeParts; }
	}
}
