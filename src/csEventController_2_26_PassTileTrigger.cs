/*
 * Only lives when the event is unfinished and the mActivateKey flag is "Y". The first pass records
 * mEventKey, plays a slam with a screen shake, hides the keypad and starts a one-second wait; the
 * "WaitOver" callback then removes the component and shows a message.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEventController_2_26_PassTileTrigger : csTileEventBase
{
    public string mActivateKey = "ITEM_item_2_30_woman_passage_key";	// 여자 환자 잠금 해제

	public override void CustomStart()
	{
		base.CustomStart();

		if (mIsEventOver == true ||
            mInfoController.GetStringData(mActivateKey) != "Y")
		{
			Destroy(this);
		}
	}

	public override void PassTile()
	{
		base.PassTile();

		if(mInfoController.GetStringData(mEventKey) != "Y")
		{
			mInfoController.SetStringData(mEventKey, "Y");
            mPlayController.AudioPlay("sound_3_77_slam");
            mPlayController.ShakeScreen(false);
            Wait(1.0f, "WaitOver");
            mPlayController.HideKeyPad();
        }
        else
        {
            // A later pass with mEventKey already set just removes the component.
            Destroy(this);
        }
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "WaitOver")
        {
            Destroy(this);
            mPlayController.ShowMessagePopup(LO.String("text_2_26_1"));
        }
    }
}
