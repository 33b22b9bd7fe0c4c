/*
 * Locked-cabinet tile event: acting on it plays a sound and shows a closed message, while using
 * the shelves key trades it for the emergency room key.
 */
using UnityEngine;

public class csEventController_1_38_LockedCabinet : csTileEventBase
{
    public override void Action()
    {
        base.Action();

        // When this event's key holds "Y", the component removes itself and skips the sound and
        // message.
        if(mInfoController.GetStringData(mEventKey) == "Y")
        {
            Destroy(this);
            return;
        }

        mPlayController.AudioPlay("sound_1_57_small_cabinet");
        mPlayController.ShowMessagePopup(LO.SysString("sys_event_close1"), null, string.Empty, 0f);
    }

    public override void ItemUse(string _itemTag)
    {
        base.ItemUse(_itemTag); 

        // Other item tags get only the base behavior.
        if(_itemTag == "item_1_21_shelves_key")
        {
            mInfoController.SubItemCount(_itemTag, "1");

            mInfoController.AddItemCount(  "item_1_38_emergency_room_key", "1");

            mPlayController.ShowMessagePopup(LO.String("text_1_38_11"), null, string.Empty, 0f);
        }
    }


}
