using UnityEngine;

// 보석 컨티뉴 창: 닫기, 그리고 판 끝내기(ContinueGameDialog의 것)
public class newContinuePanel : MonoBehaviour
{
	public void Close()
	{
		NGUITools.SetActive(gameObject, false);
	}

	public void RequestFinish()
	{
		GameObject.Find("ContinuePanel").GetComponent<ContinueGameDialog>().RequestFinish();
	}
}
