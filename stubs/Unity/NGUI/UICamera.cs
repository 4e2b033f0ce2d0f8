// Stand-in for NGUI 2.x's UICamera: the UI's input. The host's touch on an object goes to that object only, as NGUI
// sends it to the object under the finger, and only if it is active with an enabled collider (else nothing is under the
// finger there): a tap sends OnPress(true), OnPress(false), OnClick; a drag sends OnPress(true), OnDrag(delta),
// OnPress(false) (a drag is no click); typed text goes as OnInput. currentTouch is set while the messages go out.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification
	{
		None,
		BasedOnDelta,
	}

	public class MouseOrTouch
	{
		public ClickNotification clickNotification = ClickNotification.BasedOnDelta;
	}

	public static MouseOrTouch currentTouch;

	// the host's tap on go; false when the touch cannot reach it
	public static bool Tap(GameObject go)
	{
		if (!Reaches(go))
			return false;
		currentTouch = new MouseOrTouch();
		Notify(go, "OnPress", true);
		Notify(go, "OnPress", false);
		if (currentTouch.clickNotification != ClickNotification.None)
			Notify(go, "OnClick", null);
		currentTouch = null;
		return true;
	}

	// the host's drag from go by delta (UI units); false when the touch cannot reach it
	public static bool Drag(GameObject go, Vector2 delta)
	{
		if (!Reaches(go))
			return false;
		currentTouch = new MouseOrTouch();
		Notify(go, "OnPress", true);
		Notify(go, "OnDrag", delta);
		// Any drag, even one of zero delta, cancels the click here; NGUI cancels it only past its
		// drag threshold.
		if (currentTouch.clickNotification == ClickNotification.BasedOnDelta)
			currentTouch.clickNotification = ClickNotification.None;
		Notify(go, "OnPress", false);
		if (currentTouch.clickNotification != ClickNotification.None)
			Notify(go, "OnClick", null);
		currentTouch = null;
		return true;
	}

	// the host's typing into go (an input field); false when the touch cannot reach it
	public static bool Type(GameObject go, string text)
	{
		if (!Reaches(go))
			return false;
		Notify(go, "OnInput", text);
		return true;
	}

	static bool Reaches(GameObject go)
	{
		if (go == null || !go.activeInHierarchy)
			return false;
		Collider col = go.collider;
		return col != null && col.enabled;
	}

	static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy)
			go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}
