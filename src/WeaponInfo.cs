/// <summary>
/// Wraps a weapon upgrade id. Detail looks up its row in QGameDataMgr on every read. IsMaxLevel is
/// true when NextUpgrade is 0. IsUpgradeParts is true whenever PartsLevel isn't 1.
/// </summary>
public class WeaponInfo
{
	public int Id { get; set; }

	public WeaponInfo() { }
	public WeaponInfo(WeaponInfo lWeaponInfo)
	{
		Id = lWeaponInfo.Id;
	}

	public QDataUpGradeWeapon Detail
	{
		get { return QGameDataMgr.Get.FindUpgradeWeaponData(Id); }
	}

	public bool IsMaxLevel
	{
		get { return Detail.NextUpgrade == 0; }
	}

	public bool IsUpgradeParts
	{
		get { return (Detail.PartsLevel == 1) ? false : true; }
	}
}
