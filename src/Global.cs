public static class Global
{
	public static PlayerInfo PlayerInfo = new PlayerInfo();
	public static AccountInfo AccountInfo = new AccountInfo();
	public static ClientInfo ClientInfo = new ClientInfo();
	public static UtilFunction UtilFunction = new UtilFunction();
	public static GroupInfo GroupInfo = new GroupInfo();
	public static TopMenuEvent.TopMenuPanelType LobbyPanelType = TopMenuEvent.TopMenuPanelType.Panel_Hanger;

	public static QGameDataMgr GameDataMgr
	{
		get { return QGameDataMgr.Get; }
	}

	// made on first use: QPrefabMgr takes the scene's "Prefabs" pool when it is made
	static QPrefabMgr m_prefabMgr;
	public static QPrefabMgr PrefabMgr
	{
		get
		{
			if (null == m_prefabMgr)
				m_prefabMgr = new QPrefabMgr();
			return m_prefabMgr;
		}
	}
}
