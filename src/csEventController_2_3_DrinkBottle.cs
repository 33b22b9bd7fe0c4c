/*
 * Removes itself at start once its key holds "Y". On clearing, it sends a phone message and shows
 * a character popup.
 */
using UnityEngine;

public class csEventController_2_3_DrinkBottle : csHaveItemEvent {
	public csEventController_2_3_DrinkBottle () {
	}

	public override void CustomStart () {
		if ( mInfoController.GetStringData(mEventKey) == "Y" ) {
			// Destroys only this component, not its GameObject.
			Destroy(this);
		}
	}

	public override void EventClear () {
		base.EventClear ();

		mPlayController.SendCellphoneMessage("sys_name_10", "text_2_3_2");
		mPlayController.ShowCharacterMessagePopup(LO.SysString("sys_event_q1"), "sys_name_1", null, string.Empty);
	}
}
