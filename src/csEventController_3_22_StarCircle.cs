/*
 * A star-circle tile event: acting on it plays a sound and shows a message, and using the second
 * twins doll on it trades that doll for a passage key.
 */
using UnityEngine;

public class csEventController_3_22_StarCircle : csTileEventBase
{
	public override void CustomStart ()
	{
		base.CustomStart ();
		if(mIsEventOver)
		{
			mTileInfo.mHaveEvent = false;
			Destroy(this);
		}
	}

	public override void Action ()
	{
		base.Action ();
		mPlayController.AudioPlay("sound_3_57_magic_circle_power");
		mPlayController.ShowMessagePopup(LO.String("text_3_22_4"),null,string.Empty,0f);
	}

	public override void ItemUse (string _itemTag)
	{
		base.ItemUse (_itemTag);
		if(_itemTag == "item_3_12_twins_doll2")
		{
			// The "Y" flag under the event key limits the trade to one time.
			if(mInfoController.GetStringData(mEventKey) == "Y") return;
			mPlayController.AudioPlay("sound_3_58_holy_magic");
			mInfoController.SetStringData(mEventKey,"Y");
			mInfoController.SubItemCount("item_3_12_twins_doll2","1");
			mPlayController.ShowMessagePopup(LO.String("text_3_22_6"),null,string.Empty,0f);
			mInfoController.AddItemCount("item_3_22_woman_passage_key","1");
		}
	}

}
