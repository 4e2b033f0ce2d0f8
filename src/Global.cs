using UnityEngine;

public static class Global
{
	public static PlayerInfo PlayerInfo = new PlayerInfo();
	public static AccountInfo AccountInfo = new AccountInfo();
	public static ClientInfo ClientInfo = new ClientInfo();
	public static UtilFunction UtilFunction = new UtilFunction();

	public static QGameDataMgr GameDataMgr
	{
		get { return QGameDataMgr.Get; }
	}
}
