/*
 * A level script that waits two seconds, then three more, then starts the stage-end check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class LevelTemplate : LevelData
{

	public override IEnumerator DoScript()
	{
		yield return Wait(2f);

		yield return Wait(3f);

		yield return StageEnd();
	}

}
