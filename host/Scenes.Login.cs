using UnityEngine;

// LoginScene (and LoadingScene, the same): the tables' loader, the dummy Kakao login and the login's start.
public static partial class Scenes
{
	static partial void RegisterLogin()
	{
		EngineDriver.RegisterScene("LoginScene", BuildLogin);
		EngineDriver.RegisterScene("LoadingScene", BuildLogin);
	}

	static void BuildLogin()
	{
		new GameObject("QGameDataLoder").AddComponent<QGameDataLoder>();
		new GameObject("QKakaoDummyMgr").AddComponent<QKakaoDummyMgr>();
		new GameObject("QLoginMgr").AddComponent<QLoginMgr>();
	}
}
