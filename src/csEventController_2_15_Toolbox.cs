/*
 * Toolbox tile event: acting on it shows a locked or opened message depending on mIsEventOver, and
 * using the toolbox key opens it.
 */
using System;
using UnityEngine;

public class csEventController_2_15_Toolbox : csTileEventBase {
	
	public override void Action() {
		base.Action();
		mPlayController.AudioPlay("sound_2_19_toolbox");
		
		if(mIsEventOver) {
			mPlayController.ShowMessagePopup(LO.String("text_2_15_3"), null, string.Empty, 0f);		//열린 Toolbox
		}else {
			mPlayController.ShowMessagePopup(LO.String("text_2_15_1"), null, string.Empty, 0f);		//잠긴 Toolbox
		}
	}
	
	public override void ItemUse(string _itemTag) {
		base.ItemUse(_itemTag);
		
		// Only this item tag counts; on a match the key is spent, the event is stored as done and
		// one driver item is added.
		if(_itemTag == "item_2_22_Toolbox_key") {
			mIsEventOver = true;
			mInfoController.SubItemCount(_itemTag, "1");
			mInfoController.SetStringData(mEventKey, "Y");
			mInfoController.AddItemCount("item_2_15_driver", "1");
			mPlayController.ShowMessagePopup(LO.String("text_2_15_2"), null, string.Empty, 0f);		//필요 도구 획득
		}
	}
}
