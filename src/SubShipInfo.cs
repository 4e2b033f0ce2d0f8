
/// <summary>
/// 서브쉽 정보
/// </summary>
public class SubShipInfo
{
    /// <summary>
    /// 서브쉽 인덱스
    /// </summary>
    public int Idx { get; set; }
    /// <summary>
    /// 서브쉽 ID
    /// </summary>
    public int Id { get; set; }
    /// <summary>
    /// 서브쉽 업그레이드 정보
    /// </summary>
    public int LevelId { get; set; }
    /// <summary>
    /// 서브쉽 상세정보
    /// </summary>
    public QDataSubAbility Detail { get { return QGameDataMgr.Get.FindSubAbilityData(Id); } }
    /// <summary>
    /// 레벨업 정보 
    /// </summary>
    public QDataUpGradeSub UpgradeData { get { return QGameDataMgr.Get.FindUpgradeSubData(LevelId); } }
    /// <summary>
    /// locked
    /// </summary>
    public bool IsLocked { get; set; }
    /// <summary>
    /// max level check.
    /// </summary>
    public bool IsMaxLevel { get { return UpgradeData.NextUpgrade == 0; } }
    /// <summary>
    /// parts upgrade check.
    /// </summary>
    public bool IsPartsUpgrade { get { return (UpgradeData.Level == 1) ? false : true; } }

}
