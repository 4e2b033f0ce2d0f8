using UnityEngine;

public class InGameTextBehavior : MonoBehaviour
{
	
	float time = 0;
	// Use this for initialization
	void Start ()
	{
		time = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Uses smoothed frame time, so the one-second lifetime follows smoothDeltaTime rather than
		// raw frame spikes.
		time += Time.smoothDeltaTime;
		if (time > 1f){
			Global.PrefabMgr.Despawn(this.gameObject);	
		}
	}
}
