/*
 * Spawns the player ship at the PlayerSpawnPos object. It picks from playerPrefabList the prefab
 * whose PlayerBehavior plane type matches the current main ship. ContinueGame spawns a fresh ship
 * with an ItemShield buff of duration 4.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerControlMgr : MonoBehaviour {
	
	public List<GameObject> playerPrefabList;
	
	public GameObject PlayerShip {get;private set;}
	
	// Use this for initialization
	void Start () {
		
		CreateMainShip();
	}
	
	GameObject CreateMainShip()
	{
		MainShipInfo useShipInfo = Global.PlayerInfo.GameInfo.CurrentMainShip;
		
		// If no prefab matches, Find returns null and Instantiate throws.
		GameObject useShip = playerPrefabList.Find( (go)=>{ return go.GetComponent<PlayerBehavior>().planeType == useShipInfo.Detail.PlaneType; } );
		PlayerShip = Instantiate(useShip) as GameObject;
		
		PlayerShip.transform.position = GameObject.Find("PlayerSpawnPos").transform.position;
		
		return PlayerShip;
	}
	
	void ContinueGame()
	{
		GameObject newShip = CreateMainShip();
		
		BuffInfo.AddBuff(newShip,BuffInfo.Buff_Type.ItemShield).duration = 4;
		
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
