/// <summary>
/// Two store return types: StorageItem (0) and PeriodItem (1).
/// </summary>
public enum STORE_RETURN_TYPE
{
	StorageItem,
	PeriodItem
}
