using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This is the base script used for all level trigger data files during gameplay.
/// This class has access to several helper methods that it can use to check coroutines while yielding.
/// </summary>
public class LevelData
{

	// The parent behavior is the script which uses this LevelData to 
	//  do scripted in game events. It is used for checking when enemies are still on screen,
	//  checking if the player is still playing, etc.
	public GameObject enemy = null;
	public MonoBehaviour parentBehavior = null;
	public Action OnStageEnd = null;

	protected YieldInstruction Wait(float seconds)
	{
		return new WaitForSeconds(seconds);
	}

	//Remount functions
	public YieldInstruction StageEnd()
	{
		// Runs the end check as its own coroutine on parentBehavior. Returning null lets DoScript
		// resume next frame without waiting for it.
		parentBehavior.StartCoroutine(CheckEnd());
		return null;
    }
	public IEnumerator CheckEnd()
	{
		while(true) {
			// Prunes enemies whose Target is null each frame until none remain, then waits five
			// more seconds before OnStageEnd.
			Global.WorldBound.enemies = Global.WorldBound.enemies.FindAll(e=>e.Target!=null);
			if(Global.WorldBound.enemies.Count == 0) break;
			yield return null;
		}
		yield return new WaitForSeconds(5);
		Debug.Log("Stage End");
		if (OnStageEnd != null)
			OnStageEnd();

		
	}
	/// <summary>
	/// Subclasses override this with their scripted sequence. The base only yields one frame.
	/// </summary>
	public virtual IEnumerator DoScript()
	{
		yield return null;
	}
}
