public static class Global
{
	public static PlayerInfo PlayerInfo = new PlayerInfo();
	public static AccountInfo AccountInfo = new AccountInfo();
	public static ClientInfo ClientInfo = new ClientInfo();
	public static UtilFunction UtilFunction = new UtilFunction();
	public static GroupInfo GroupInfo = new GroupInfo();
	public static TopMenuEvent.TopMenuPanelType LobbyPanelType = TopMenuEvent.TopMenuPanelType.Panel_Hanger;
	public static WorldBound WorldBound;

	public static SpawnEnemyMgr SpawnMgr
	{
		get { return SpawnEnemyMgr.Get; }
	}

	public static SpawnTutorialMgr SpawnTutorialMgr
	{
		get { return SpawnTutorialMgr.Get; }
	}

	public static QGameDataMgr GameDataMgr
	{
		get { return QGameDataMgr.Get; }
	}

	// made on first use, and again in a scene with a new "Prefabs" pool: QPrefabMgr takes the pool when it is made
	static QPrefabMgr m_prefabMgr;
	static SpawnPool m_prefabPool;
	public static QPrefabMgr PrefabMgr
	{
		get
		{
			SpawnPool pool;
			PoolManager.Pools.TryGetValue("Prefabs", out pool);
			if (null == m_prefabMgr || m_prefabPool != pool)
			{
				m_prefabMgr = new QPrefabMgr();
				m_prefabPool = pool;
			}
			return m_prefabMgr;
		}
	}
}
