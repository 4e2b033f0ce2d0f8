/// <summary>
/// Holds a bomb's Id; Detail queries the upgrade table per read, NextUpgrade 0 means max level,
/// PartsLevel 1 not upgradable.
/// </summary>
public class BombInfo
{
	public int Id { get; set; }

	public BombInfo() { }
	public BombInfo(BombInfo lBombInfo)
	{
		Id = lBombInfo.Id;
	}

	public QDataUpGradeBomb Detail
	{
		get { return QGameDataMgr.Get.FindUpgradeBombData(Id); }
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
