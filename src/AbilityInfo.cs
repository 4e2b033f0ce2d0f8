/// <summary>
/// Holds an ability's Id; Detail queries the upgrade table on each read, NextUpgrade 0 means max
/// level, PartsLevel 1 means not upgradable.
/// </summary>
public class AbilityInfo
{
	public int Id { get; set; }

	public AbilityInfo() { }
	public AbilityInfo(AbilityInfo lAbilityInfo)
	{
		Id = lAbilityInfo.Id;
	}

	public QDataUpGradeAbility Detail
	{
		get { return QGameDataMgr.Get.FindUpgradeAbilityData(Id); }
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
