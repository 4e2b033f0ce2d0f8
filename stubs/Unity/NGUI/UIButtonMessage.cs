// Stand-in for NGUI 2.x's UIButtonMessage: on a click, sends functionName to the target (its own object unless set),
// with the clicked object as the argument. Scenes wire buttons to their handlers with it.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName))
			return;
		if (target == null)
			target = gameObject;
		target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
