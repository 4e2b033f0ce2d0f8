/*
 * Sends game server requests through one persistent MonoBehaviour. Each public method fills a
 * protocol request object and passes it to RequestRemoteAPI. That method serializes the request,
 * encrypting it with the shared static cryptor when asked. It posts the result as the "Data" form
 * field to the base URL plus a command page, then waits for the reply in a coroutine. The reply
 * text goes to the static event matching the call, or null goes there on a network error. Only
 * login and user creation send their data unencrypted.
 */
using System;
using UnityEngine;
using NetModule;
using NetModule.Protocol;

public class NetModuleMgr : MonoBehaviour
{
	private static string BaseUrl = "http://127.0.0.1:51941/shooter/";

    private static NetModuleMgr m_instance = null;

    public static NetModuleMgr Instance
    {
        get
        {
            // Reuses an instance already in the scene before creating a new GameObject to host the
            // component, so normally one manager serves every caller.
            if( null == m_instance ) 
            {  
                m_instance = FindObjectOfType(typeof(NetModuleMgr)) as NetModuleMgr;
                if( null == m_instance )
                {
                    GameObject obj = new GameObject("NetModuleMgr");
                    m_instance = obj.AddComponent(typeof( NetModuleMgr )) as NetModuleMgr;
                }
            }
            
            return m_instance;
        }
    }


	private static DataCryptor m_cryptor = new DataCryptor();

	/// <summary>
	/// These static events carry the raw response text, or null when the request failed, so every
	/// handler has to check for null before parsing.
	/// </summary>
	public static event Action<string> LoginEvent;
	public static event Action<string> LogoutEvent;
	public static event Action<string> UserCreateEvent;
	public static event Action<string> UserLoadEvent;
	public static event Action<string> UserSaveEvent;
	public static event Action<string> UserBuyItemEvent;
	public static event Action<string> PlaneCreateEvent;
	public static event Action<string> PlaneDeleteEvent;
	public static event Action<string> PlaneListEvent;
	public static event Action<string> PlaneSaveEvent;
	public static event Action<string> GameStartEvent;

    void OnApplicationQuit()
    {
        // Dropping the cached reference on quit makes the next Instance access search the scene
        // again instead of returning a destroyed component.
        m_instance = null;
    }

    void Awake () 
	{
        // Keeping the manager across scene loads lets coroutines for pending requests finish after
        // a scene change.
        DontDestroyOnLoad(this);
   	}

	public void UserLogin(string uuid)
	{		
		UserLoginRequest request = new UserLoginRequest();
		request.UUID = uuid;

		// Login and user creation pass false, so their serialized request is posted as plain text;
		// every other call encrypts.
		RequestRemoteAPI<UserLoginRequest>("user_login.aspx", request, false, LoginEvent);
	}

	public void UserLogout(ulong user_idx)
	{
		UserLogoutRequest request = new UserLogoutRequest();
		request.UserIdx = user_idx;

		RequestRemoteAPI<UserLogoutRequest>("user_logout.aspx", request, true, LogoutEvent);
	}	

	public void UserCreate(string uuid)
	{
		UserCreateRequest request = new UserCreateRequest();
		request.UUID = uuid;
		
		RequestRemoteAPI<UserCreateRequest>("user_create.aspx", request, false, UserCreateEvent);
	}

	public void UserLoad(ulong user_idx)
	{
		UserLoadRequest request = new UserLoadRequest();
		request.UserIdx = user_idx;

		RequestRemoteAPI<UserLoadRequest>("user_load.aspx", request, true, UserLoadEvent);
	}

	/// <summary>
	/// Sends the user's full progress values in one request; the server receives the given numbers,
	/// not differences.
	/// </summary>
	public void UserSave(ulong user_idx, int lv, int exp, int score, int gold, int cristal)
	{
		UserSaveRequest request = new UserSaveRequest();
		request.UserIdx = user_idx;
		request.Lv = lv;
		request.Exp = exp;
		request.Score = score;
		request.Gold = gold;
		request.Cristal = cristal;
		
		RequestRemoteAPI<UserSaveRequest>("user_save.aspx", request, true, UserSaveEvent);
	}

	/// <summary>
	/// Creation sends the plane type id and class, while PlaneSave identifies an existing plane by
	/// plane_idx and sends only its upgrade values.
	/// </summary>
	public void PlaneCreate(ulong user_idx, int plane_id, int cl, int bullet, int bomb_guage, int engine, int amor, int weapon, int serve, int bonus_gold, int plazma, int magnetic, int charge, int guided, int laser)
	{
		PlaneCreateRequest request = new PlaneCreateRequest();
		request.UserIdx = user_idx;
		request.PlaneID = plane_id;
		request.Class = cl;
		request.Bullet = bullet;
		request.BombGuage = bomb_guage;
		request.Engine = engine;
		request.Amor = amor;
		request.Weapon = weapon;
		request.Serve = serve;
		request.BonusGold = bonus_gold;
		request.Plazma = plazma;
		request.Magnetic = magnetic;
		request.Charge = charge;
		request.Guided = guided;
		request.Laser = laser;
		
		RequestRemoteAPI<PlaneCreateRequest>("plane_create.aspx", request, true, PlaneCreateEvent);
	}

	public void PlaneDelete(ulong user_idx, ulong plane_idx)
	{
		PlaneDeleteRequest request = new PlaneDeleteRequest();
		request.UserIdx = user_idx;
		request.PlaneIdx = plane_idx;
		
		RequestRemoteAPI<PlaneDeleteRequest>("plane_delete.aspx", request, true, PlaneDeleteEvent);
	}

	public void PlaneList(ulong user_idx)
	{
		PlaneListRequest request = new PlaneListRequest();
		request.UserIdx = user_idx;
		
		RequestRemoteAPI<PlaneListRequest>("plane_list.aspx", request, true, PlaneListEvent);
	}
	
	public void PlaneSave(ulong user_idx, ulong plane_idx, int bullet, int bomb_guage, int engine, int amor, int weapon, int serve, int bonus_gold, int plazma, int magnetic, int charge, int guided, int laser)
	{
		PlaneSaveRequest request = new PlaneSaveRequest();
		request.UserIdx = user_idx;
		request.PlaneIdx = plane_idx;
		request.Bullet = bullet;
		request.BombGuage = bomb_guage;
		request.Engine = engine;
		request.Amor = amor;
		request.Weapon = weapon;
		request.Serve = serve;
		request.BonusGold = bonus_gold;
		request.Plazma = plazma;
		request.Magnetic = magnetic;
		request.Charge = charge;
		request.Guided = guided;
		request.Laser = laser;
		
		RequestRemoteAPI<PlaneSaveRequest>("plane_save.aspx", request, true, PlaneSaveEvent);
	}

	public void UserBuyItem(ulong user_idx, int slot, int buy_count, int buy_gold)
	{
		UserItemBuyRequest request = new UserItemBuyRequest();
		request.UserIdx = user_idx;
		request.ItemSlot = slot;
		request.ItemCount = buy_count;
		request.TotalGold = buy_gold;
		
		RequestRemoteAPI<UserItemBuyRequest>("user_item_buy.aspx", request, true, UserBuyItemEvent);
	}

	/// <summary>
	/// The five item slot values are posted together as the loadout for the game being started.
	/// </summary>
	public void GameStart(ulong user_idx, int item1, int item2,int item3, int item4, int item5)
	{
		GameStartRequest request = new GameStartRequest();
		request.UserIdx = user_idx;
		request.ItemSlot1 = item1;
		request.ItemSlot2 = item2;
		request.ItemSlot3 = item3;
		request.ItemSlot4 = item4;
		request.ItemSlot5 = item5;

		RequestRemoteAPI<GameStartRequest>("game_start.aspx", request, true, GameStartEvent);
	}	





	/// <summary>
	/// Serializes first and then encrypts the resulting string, so the server must decrypt before
	/// deserializing.
	/// </summary>
	private string BuildPostDataByCrypt<T>(T obj_data)
	{	
		string data = DataSerializator.Serialize<T>(obj_data);
		
		return m_cryptor.EnCryptData(data);
	}
	
	private string BuildPostData<T>(T obj_data)
	{
		return DataSerializator.Serialize<T>(obj_data);
	}

	/// <summary>
	/// The event is passed by value, so only handlers subscribed when the request is made are
	/// called for its reply. With no subscribers the callback is null and the reply is only logged.
	/// </summary>
	private void RequestRemoteAPI<T>(string cmd, T obj_data, bool use_crypt, Action<string> callback)
	{
		Debug.Log("call url :" + NetModuleMgr.BaseUrl + cmd);
		
		string post_data;
		
		if(use_crypt)
		{
			post_data = BuildPostDataByCrypt<T>(obj_data);
		}
		else
		{
			post_data = BuildPostData<T>(obj_data);
		}

		string handler = NetModuleMgr.BaseUrl + cmd;
		Debug.Log("post_data :" + post_data);
		
		WWWForm form = new WWWForm();
		
		form.AddField("Data", post_data);		
		
		// Passing the form's body and headers makes this a POST with the "Data" field encoded as a
		// form.
		WWW www = new WWW(handler, form.data, form.headers);
		
		// The coroutine runs on this component, so the manager's GameObject must stay active until
		// the reply arrives.
		StartCoroutine(AsyncRemoteAPI(www, callback));		
	}
	
	System.Collections.IEnumerator AsyncRemoteAPI(WWW www, Action<string> callback)
	{
		// Yielding the WWW object suspends the coroutine until the download finishes or fails.
		yield return www;

    	// A non-null error means the request failed, and subscribers receive null in place of any
    	// body.
    	if(www.error != null)
    	{              	
			Debug.Log("err:" + www.error);

            if (null != callback)
            {
				callback(null);
            }
    	}
    	else
		{        		
			Debug.Log(www.text);

            if (null != callback)
            {
				callback(www.text);
            }			
    	}
		
		www.Dispose();
	}


}
