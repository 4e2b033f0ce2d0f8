/*
 * Forwards a message to Debug.Log only when running in the Windows or macOS editor.
 */
using UnityEngine;

public class LogUtil
{
	[System.Obsolete("이 함수는 사용되지 않습니다. Debug.Log를 사용하세요")]
	public static void Print(string log)
	{
		if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
			Debug.Log(log);
	}
}
