using UnityEngine;

/// <summary>
/// Beside the pad: shows the item chosen for the B button.
/// </summary>
public class csIngameButtonRefresher : MonoBehaviour {

	/// <summary>
	/// Puts the chosen item's key on the B button while it is held, and clears it otherwise.
	/// </summary>
	public void Refresh_Button_B()
	{
		csGameInfoController t_InfoController = GameObject.Find("PlayGameController").GetComponent<csGameInfoController>();
		csGameJoyPadController t_JoyPad = GetComponent<csGameJoyPadController>();

		string t_ItemKey = t_InfoController.GetStringData("CURRENT_SELECTED_PLAYER_ITEM");
		if(t_InfoController.ItemCount(t_ItemKey) != "0") t_JoyPad.mSelectedItemSprite.spriteName = t_ItemKey;
		else t_JoyPad.mSelectedItemSprite.spriteName = string.Empty;
	}
}
