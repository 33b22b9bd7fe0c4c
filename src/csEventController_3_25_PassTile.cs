/*
 * Runs the inherited tile-pass step only with the emergency access key, then switches off the room
 * 3-23 monsters.
 */
using UnityEngine;

public class csEventController_3_25_PassTile : csPassTileMonsterTrigger
{
	public override void PassTile()
	{
		// Without the key flag, even the base pass logic is skipped.
		if (mInfoController.GetStringData("ITEM_item_3_32_emergency_access_key") == "Y")
		{
			base.PassTile();
			mInfoController.SetStringData("EVENT_Room_3_23_PatrolMonster_Disable", "Y");
			mInfoController.SetStringData("EVENT_Room_3_23_Rush_Monster_Trigger", "N");
			mPlayController.SendCellphoneMessage("sys_name_10", "text_3_25_4");
		}
	}
} // class csEventController_3_25_PassTile
