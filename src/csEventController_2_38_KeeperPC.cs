/*
 * Swaps two items back and forth. Using item_0_0_puzzle_1 yields item_0_0_cellphone_sdcard, and
 * using the sdcard yields the puzzle back. Each use takes the item, stores the state under
 * mEventKey and shows a popup, passing this object and a tag. Listener matches that tag, hands out
 * the other item and sets mIsEventOver, which Action reads to choose its message.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEventController_2_38_KeeperPC : csTileEventBase {

	public csEventController_2_38_KeeperPC () {
	}

	public override void CustomStart () {
		base.CustomStart ();
	}

	public override void Action () {
		base.Action ();

		// True after the sdcard was handed out, false after the puzzle was returned.
		if ( mIsEventOver ) {
			mPlayController.ShowMessagePopup ( LO.String("text_2_38_20"), null, string.Empty, 0f );
		} else {
			mPlayController.ShowMessagePopup ( LO.String("text_2_38_3"), null, string.Empty, 0f );
		}
	}

	public override void ItemUse (string _itemTag) {
		base.ItemUse (_itemTag);


		// Any other item tag does nothing beyond the base handling.
		if ( _itemTag == "item_0_0_puzzle_1" ) {
			mPlayController.AudioPlay("sound_2_36_beep_computer_electronic");
			mInfoController.SubItemCount(_itemTag, "1");
			// "Y" marks the puzzle as handed in; the sdcard branch clears it back to empty.
			mInfoController.SetStringData( mEventKey, "Y" );
			mPlayController.ShowMessagePopup ( LO.String("text_2_38_4"), this, "ItemMessageOver", 0f );
		} else if ( _itemTag == "item_0_0_cellphone_sdcard" ) {
			mPlayController.AudioPlay("sound_2_36_beep_computer_electronic");
			mInfoController.SubItemCount(_itemTag, "1");
			mInfoController.SetStringData( mEventKey, string.Empty );
			mPlayController.ShowMessagePopup ( LO.String("text_1_39_5"), this, "ItemMessageOver1", 0f );
		}
	}

	public override void Listener (string _tag = "", Dictionary<string, string> _info = null ) {
		base.Listener (_tag, _info);

		if ( _tag == "ItemMessageOver" ) {
			mPlayController.ShowMessagePopup ( LO.String ( "text_2_38_5" ), null, string.Empty, 0f );
			// The sdcard is granted here after the popup, not in ItemUse.
			mInfoController.AddItemCount("item_0_0_cellphone_sdcard", "1");

			mIsEventOver = true;
		} else if ( _tag == "ItemMessageOver1" ) {
			mPlayController.ShowMessagePopup ( LO.String ( "text_2_38_21" ), null, string.Empty, 0f );
			mInfoController.AddItemCount("item_0_0_puzzle_1", "1");

			mIsEventOver = false;
		}
	}
}
