using UnityEngine;

public class EventStartHandler : MonoBehaviour {

	public CommonMessageBox msgBox;

	// Use this for initialization
	void Start () {


	}

	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		if(msgBox != null) {
			msgBox.SendMsg("dd?",CommonMessageBox.MessageType.Message_OK, Res);
		}
	}
	/// <summary>
	/// Result callback for the OK box; it only logs the result.
	/// </summary>
	void Res(bool isOk)
	{
		Debug.Log("idOk" + isOk);
	}
}
