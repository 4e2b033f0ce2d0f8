/*
 * Enemy that shows a missile model attached to itself. Firing hides that model and spawns a real
 * missile from missileObject at the gun. The model is found by name at Start and shown again on
 * OnSpawned.
 */
using UnityEngine;

public class RoketRiderBehavior : EnemyBaseBehavior
{
	private GameObject missile;
	// Use this for initialization
    public override void Start() {
		base.Start();
		
		missile = FindObject(gameObject, "Enemy_B_Missile");
    }
	
	/// <summary>
	/// Depth-first search by exact name. An inactive object returns null without searching its
	/// children, so a match inside an inactive branch is never found.
	/// </summary>
	public static GameObject FindObject(GameObject parentObject, string name)  
	{  
	    if (! parentObject.active) return null;
	    
	    if (parentObject.name == name)  return parentObject;  
	  
	    for (int i = 0; i < parentObject.transform.childCount; i++)
	    {  
	        GameObject tempObject = parentObject.transform.GetChild(i).gameObject;    
			  
	        GameObject theObject = FindObject(tempObject, name);
	        if (null != theObject) return theObject;  
	    }
	  
	    return null;  
	}  
	
	public void HideMissile(bool hide)
	{
		if(null == missile) return;
		// SetActiveRecursively switches the whole model subtree together.
		missile.SetActiveRecursively(!hide);
	}
	
	/// <summary>
	/// Shows the model again when the object receives OnSpawned, so a reused enemy does not keep
	/// the model that was hidden on its last shot.
	/// </summary>
	void OnSpawned()
	{
		HideMissile(false);
	}

    // Update is called once per frame
    public override void Update() {
		base.Update();		
    }
	
	public override void AfterSpawned()
	{
		PlayAnim(AnimationSet.Idle);
		base.AfterSpawned ();
	}

	public override void TransformAttackReady()    
    {
		FireRocket();
	}
	
	public override void FireReady()
	{
		
	}
	
	public override void FireRocket()
	{
		// The attached model is hidden in the same frame the real missile appears, so the missile
		// seems to leave the ship.
		HideMissile(true);
		GameObject InstanceObject = Global.PrefabMgr.EnemySpawn(missileObject.transform);
		InstanceObject.transform.position = gunTransform.transform.position;
		InstanceObject.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
		
		
		InstanceObject.BroadcastMessage("AfterSpawned");
		
		
		PlayAnim(AnimationSet.Attack_ReadyBack);
	}
	
	public override void MoveToDisappearPos()
	{
		base.MoveToDisappearPos();
	}
}
