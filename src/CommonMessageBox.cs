using System;
using UnityEngine;

// The lobby's message box (its object stays active, Box shows and hides): a text, an optional input field, OK (and NO); the button's answer goes to the callback.
public class CommonMessageBox : MonoBehaviour
{
	static CommonMessageBox m_instance = null;
	public static CommonMessageBox Get
	{
		get
		{
			if (null == m_instance)
				m_instance = (CommonMessageBox)FindObjectOfType(typeof(CommonMessageBox));
			return m_instance;
		}
	}

	public enum MessageType
	{
		Message_OK,
		Message_OK_NO,
		Message_INPUT_OK_NO,
	}

	public GameObject Box;
	public UILabel MessageLabel;
	public UIInput Input;
	public GameObject ButtonOK;
	public GameObject ButtonNO;

	Action<bool> m_callback;

	public void SendMsg(string msg, MessageType type, Action<bool> callback)
	{
		m_callback = callback;
		MessageLabel.text = msg;
		NGUITools.SetActive(Box, true);
		NGUITools.SetActive(Input.gameObject, type == MessageType.Message_INPUT_OK_NO);
		NGUITools.SetActive(ButtonNO, type != MessageType.Message_OK);
	}

	public void SendMsg(eMessage msg, MessageType type, Action<bool> callback)
	{
		SendMsg(QGameDataMgr.Get.FindMessage((int)msg).Context, type, callback);
	}

	public void SetInputString(string text)
	{
		Input.text = text;
	}

	public void SetInputMaxChar(int count)
	{
		Input.maxChars = count;
	}

	public string GetInputString()
	{
		return Input.text;
	}

	void OnClickOK()
	{
		Close(true);
	}

	void OnClickNO()
	{
		Close(false);
	}

	// the box closes before the answer goes out: the callback may open it again
	void Close(bool isOk)
	{
		Action<bool> callback = m_callback;
		m_callback = null;
		NGUITools.SetActive(Box, false);
		if (null != callback)
			callback(isOk);
	}
}
