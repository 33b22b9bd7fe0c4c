/*
 * Wood panel that the player places by using the panel item on this tile: the panel stays hidden
 * until the event's stored flag is set, and afterwards the tile only plays a sound and a message.
 */
using UnityEngine;

public class csEventController_3_13_WoodPanelEvent : csTileEventBase 
{
	public GameObject mWoodPanel;
	
	public override void CustomStart()
	{
		base.CustomStart();

		if (!mIsEventOver)
		{
			if(mWoodPanel)
			{
				mWoodPanel.SetActive(false);
			}
		}
	}
	
	public override void EventClear()
	{
		base.EventClear ();
		
		if(mWoodPanel)
		{
			mWoodPanel.SetActive(true);
		}
	}
	
	public override void ItemUse(string _itemTag)
	{
		base.ItemUse(_itemTag);
		// Once the panel is placed, further item use is ignored so the item is not consumed twice.
		if(mInfoController.GetStringData(mEventKey) == "Y") return;
		if(_itemTag == "item_3_16_wood_panel")
		{
			mPlayController.AudioPlay("sound_1_01_wood_chop_03");
			mInfoController.SubItemCount(_itemTag, "1");
			mInfoController.SetStringData(mEventKey, "Y");
			if(mWoodPanel)
			{
				mWoodPanel.SetActive(true);
			}
		}
	}

	public override void Action()
	{
		base.Action ();
		if(mInfoController.GetStringData(mEventKey) == "Y")
		{
			mPlayController.AudioPlay("sound_1_01_wood_chop_03");
			mPlayController.ShowMessagePopup(LO.String("text_3_13_4"), null, string.Empty, 0);
		}
	}
}
