/*
 * Clears the player's stored game info when this object starts.
 */
using UnityEngine;

public class InitPlaneInfo : MonoBehaviour 
{	
    void Start () 
    {
        Global.PlayerInfo.GameInfo = null;
    }
		
	void Update () 
	{	
	}
}
