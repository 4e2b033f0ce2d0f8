// Stand-in for NGUI 2.x's UICheckbox: a toggle that keeps its state (checked at first, as NGUI's default); a click flips it.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	/// <summary>
	/// This is a plain field here; NGUI's isChecked setter also updates the check sprite and
	/// notifies listeners.
	/// </summary>
	public bool isChecked = true;

	void OnClick()
	{
		if (enabled)
			isChecked = !isChecked;
	}
}
