/*
 * The same barred window logic for another room: inspection gives the closed popup and bar sound,
 * and using this room's remote once consumes it, sets the event key and turns on its switch.
 */
using UnityEngine;

public class csEventController_1_28_SteelBarredWindow : csTileEventBase
{
    public csEventController_1_28_Switch mSwitch;
    
    public override void CustomStart()
    {
        base.CustomStart();
    }
        
    public override void Action()
    {
        base.Action();
        
        mPlayController.ShowMessagePopup(LO.SysString("sys_event_close5"), null, string.Empty);
        mPlayController.AudioPlay("sound_3_59_metal_handling_bars");
    }
    
    public override void ItemUse(string _itemTag)
    {
        base.ItemUse(_itemTag);

        // Once the key is "Y", further uses do nothing and keep the item.
        if(_itemTag == "item_1_15_remote_control6" && mInfoController.GetStringData(mEventKey) != "Y")
        {
            mPlayController.AudioPlay("sound_0_15_remote");
            mInfoController.SubItemCount(_itemTag, "1");
            mInfoController.SetStringData(mEventKey, "Y");

            mSwitch.SwitchOn();
        }
    }
}
