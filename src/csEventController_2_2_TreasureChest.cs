/*
 * Treasure chest tile that swaps between open and closed models and is opened by using a box key
 * item. Opening also needs the camera zoom flag stored as "Y". The key is then spent and the event
 * key set. The popup's completion tag, OpenTreasureChest, is handled in Listener, which grants
 * charcoal and shows the open model.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEventController_2_2_TreasureChest : csTileEventBase {
	
	public GameObject mOpenObj;
	public GameObject mCloseObj;
	
	public override void CustomStart() {
		base.CustomStart();
		
		// Restores the model pair from mIsEventOver when CustomStart runs, so a chest opened
		// earlier appears open.
		if(mIsEventOver) {
			mOpenObj.SetActive(true);
			mCloseObj.SetActive(false);
		}else {
			mOpenObj.SetActive(false);
			mCloseObj.SetActive(true);
		}
	}
	
	public override void Action() {
		base.Action();
		mPlayController.AudioPlay("sound_2_02_box_lock");
		
		if(mInfoController.GetStringData(mEventKey) == "Y") {
			mPlayController.ShowMessagePopup(LO.String("text_2_2_2"), null, string.Empty, 0f);
		}else {
			mPlayController.ShowMessagePopup(LO.String("text_2_2_1"), null, string.Empty, 0f);
		}
	}
	
	public override void ItemUse(string _itemTag) {
		base.ItemUse(_itemTag);
		
		if(_itemTag == "item_3_17_box_key1") {
			// Already opened: a repeated key use does nothing, so the key item is kept.
			if(mInfoController.GetStringData(mEventKey) == "Y") {
				return;
			}
			
			if(csPlayerSecure.GetInstance().GetString("App_sys_camera_zoom") == "Y") {
				mPlayController.AudioPlay("sound_2_03_box_open2");
				mPlayController.ShowMessagePopup(LO.String("text_2_2_5"), this, "OpenTreasureChest", 0f);
				mInfoController.SubItemCount(_itemTag, "1");
				mInfoController.SetStringData(mEventKey, "Y");
			}else {
				mPlayController.ShowMessagePopup(LO.String("text_2_2_4"), null, string.Empty, 0f);
			}
		}
	}

	public override void Listener (string _tag = "", Dictionary<string,string> _info = null) {
		base.Listener(_tag, _info);
		
		if(_tag == "OpenTreasureChest") {
			mPlayController.ShowMessagePopup(LO.String("text_2_2_3"), null, string.Empty, 0f);
			mInfoController.AddItemCount("item_2_2_charcoal", "1");
			mOpenObj.SetActive(true);
			mCloseObj.SetActive(false);
		}
	}
}
