/*
 * Clearing this item event plays a slam, shakes the screen and spawns a monster on a set tile,
 * then records that the monster appeared.
 */
using UnityEngine;

public class csEventController_2_1_DisableEvent : csHaveItemEvent {
	public csTileInfo mMonsterCreateTile;
	
	public override void CustomStart(){

		// A key of "Y" means the event was already cleared, so the tile is freed and the item
		// hidden.
		if(mInfoController.GetStringData(mEventKey) == "Y"){
			Destroy(this);

			mTileInfo.mEnableMove = true;
			mTileInfo.mHaveEvent = false;
			mItemObject.SetActive(false);
		}
	}

	public override void EventClear ()
	{
		base.EventClear ();

		mPlayController.AudioPlay ("sound_3_77_slam");
		mPlayController.ShakeScreen (false);

		mPlayController.MonsterAppear ("monster_big_mouth", mMonsterCreateTile, 5, 20);
		mInfoController.SetStringData("EVENT_Room_2_25_MonsterAppear", "Y");
	}
}
