/*
 * Tile event that shows one of two messages depending on whether its event key is already Y; using
 * the feeding bottle once spends one bottle, sets the key and grants two items.
 */
using UnityEngine;

public class csEventController_2_7_Doll: csTileEventBase
{
    public override void Action()
    {
        base.Action();
        
        // A stored Y means the bottle has already been used, and it picks the follow-up text.
        string setString = this.mInfoController.GetStringData(this.mEventKey);
        if( setString == "Y" )
        {
            this.mPlayController.ShowMessagePopup(LO.String("text_2_7_8"), null);
        }
        else
        {
            this.mPlayController.ShowMessagePopup(LO.String("text_2_7_6"), null);
        }
    }
    
    public override void ItemUse(string _itemTag)
    {
        base.ItemUse(_itemTag);
        
        if( _itemTag == "item_1_38_feeding_bottle" )
        {
            string setString = this.mInfoController.GetStringData(this.mEventKey);
            // Once the key is Y, later bottle uses return early, so nothing is spent or granted
            // twice.
            if( setString == "Y" )
            {
                return;
            }

            this.mPlayController.AudioPlay("sound_2_10_baby_food_bottle");
            this.mInfoController.SubItemCount(_itemTag, "1");
            // Because the key is now Y, the next Action shows text_2_7_8 instead of text_2_7_6.
            this.mInfoController.SetStringData(this.mEventKey, "Y");
            this.mPlayController.ShowMessagePopup(LO.String("text_2_7_7"), null);
            
            // 열쇠 획득
            this.mInfoController.AddItemCount("item_2_7_small_church_key", "1");
            
            // 마리아 획득
            this.mInfoController.AddItemCount("item_0_5_maria", "1");
        }
    }
}
