/*
 * Handles a tile where the item_0_5_maria figurine is placed. ItemUse saves the placement under
 * mEventKey, shows the figurine and locks the linked door, while CustomStart and Action use
 * mIsEventOver to restore that state and choose the message.
 */
using mPack;
using PreviewLabs;
using UnityEngine;

public class csEventController_1_40_Statue : csTileEventBase {

    public GameObject mStatue;

    public csTileEventDoorBase mEventDoor;

    public override void CustomStart()
    {
        base.CustomStart();
        // The figurine shows only when mIsEventOver is true, so it stays hidden until placed.
        mStatue.SetActive(mIsEventOver);
        // A figurine placed before the save keeps the linked door locked.
        if(mIsEventOver) mEventDoor.mEventState = "LOCK";
    }

    public override void Action()
    {
        base.Action();

        mPlayController.AudioPlay("sound_2_45_lectern_wood");

        // Message text_1_40_8 shows after placement and text_1_40_1 before it; the sound plays
        // either way.
        if(mIsEventOver)
            mPlayController.ShowMessagePopup(LO.String("text_1_40_8"), null, string.Empty, 0);
        else
            mPlayController.ShowMessagePopup(LO.String("text_1_40_1"), null, string.Empty, 0);
    }

    public override void ItemUse(string _itemTag)
    {
        base.ItemUse(_itemTag);

        // Once the key holds Y, a second figurine is neither consumed nor placed; any other item
        // tag does nothing here.
        if (_itemTag == "item_0_5_maria" && mInfoController.GetStringData(mEventKey) != "Y")
        {
            mPlayController.AudioPlay("sound_1_61_pick_up_set_down");
            mInfoController.SetStringData(mEventKey, "Y");
            mIsEventOver = true;
            mInfoController.SubItemCount(_itemTag, "1");

            mStatue.SetActive(true);
            mEventDoor.mEventState = "LOCK";
            mPlayController.ShowMessagePopup(LO.SysString("sys_event_open5"), null, string.Empty, 0f);
        }
    }
}
