using System.Collections;
using UnityEngine;

// 로딩 화면: 보여 주고 다음 프레임에 씬을 읽는다
public class UILoadingView : MonoBehaviour
{
	public GameObject View;

	public void LoadingPop(string scene)
	{
		NGUITools.SetActive(View, true);
		StartCoroutine(Load(scene));
	}

	IEnumerator Load(string scene)
	{
		yield return null;
		Application.LoadLevel(scene);
	}
}
