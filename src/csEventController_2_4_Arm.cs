/*
 * Guards an arm object that the saw removes: using the saw takes one from the inventory and shows
 * a popup. The popup's "GetItem" callback marks the event done, grants the gargoyle arm item,
 * hides the arm and removes this component.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEventController_2_4_Arm : csTileEventBase {

	public GameObject mArm = null;

	public override void CustomStart() {
		base.CustomStart();

		// A finished event hides the arm and drops this component at start.
		if(mIsEventOver == true) {
			mArm.SetActive(false);
			GameObject.Destroy(this);
		}
	}

	public override void Action() {
		base.Action();
		mPlayController.AudioPlay("sound_3_01_metal_bar");
		mPlayController.ShowMessagePopup(LO.String("text_2_4_1"));
	}

	public override void ItemUse(string _itemTag) {
		base.ItemUse(_itemTag);
		if(_itemTag == "item_2_5_saw") {
			mPlayController.AudioPlay("sound_2_06_sawing");
			mInfoController.SubItemCount(_itemTag, "1");
			// The reward waits until the popup calls Listener with "GetItem".
			mPlayController.ShowMessagePopup(LO.String("text_2_4_2"), this, "GetItem");
		}
	}
	
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
		base.Listener(_tag, _info);
		if(_tag == "GetItem") {
			mInfoController.SetStringData(mEventKey, "Y");
			mInfoController.AddItemCount("item_2_4_gargoyle_arms", "1");
			mArm.SetActive(false);
			GameObject.Destroy(this);
		}
	}
}
