/*
 * On the first pass over this tile, records the event key, plays a slam with screen shake, hides
 * the keypad and shows a message.
 */
using UnityEngine;
using P31RestKit;

public class csEventController_3_26_PassTileTrigger : csTileEventBase
{
	public override void PassTile()
	{
		base.PassTile();
		if (mInfoController.GetStringData(mEventKey) != "Y")
		{
			mInfoController.SetStringData(mEventKey, "Y");
			mPlayController.AudioPlay("sound_3_77_slam");
			mPlayController.ShakeScreen(false);
			mPlayController.HideKeyPad();
			// Invoke looks up MessagePopup by name, so renaming that method silently breaks the
			// delayed popup.
			Invoke("MessagePopup", 1.0f);
		}
	}

	void MessagePopup()
	{
		mPlayController.ShowMessagePopup(LO.String("text_3_26_1"), null, string.Empty, 0.0f);
	}
} // class csEventController_3_26_PassTileTrigger
