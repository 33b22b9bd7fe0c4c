/*
 * Overrides the base door's locked handling to show a system popup message.
 */
using UnityEngine;

public class csEventController_3_38_Door : csTileEventDoorBase {

	public override void LockedDoorEvent ()
	{
		mPlayController.ShowMessagePopup(LO.SysString("sys_event_close7"));
	}
}
