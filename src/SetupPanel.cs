using UnityEngine;

// The options panel (OptionSetEventHandler's setup): when shown, its checkboxes show the player's options as they are,
// Global.ClientInfo.GameOption holding one bit an option, in the checkboxes' order.
public class SetupPanel : MonoBehaviour
{
	public UICheckbox[] Options;

	void ShowSetupPanel()
	{
		// For example, GameOption 5 (binary 101) checks Options[0] and Options[2] and unchecks the
		// rest.
		for (int i = 0; i < Options.Length; i++)
			Options[i].isChecked = (Global.ClientInfo.GameOption & (1 << i)) != 0;
	}
}
