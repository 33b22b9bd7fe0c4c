/*
 * Sends a phone message the first time the player passes this tile. If an activation key is set,
 * the trigger only stays while that key is Y.
 */
using UnityEngine;

public class csEventController_3_39_PassTileMessageTrigger : csTileEventBase {

	public string mActivateKey = string.Empty;
	public string mMessage = string.Empty;

	public override void CustomStart ()
	{
		base.CustomStart ();


		// An empty mActivateKey means the trigger needs no activation.
		if (mActivateKey != string.Empty && mInfoController.GetStringData (mActivateKey) != "Y")
		{
			Destroy (this);
		}

		if (mIsEventOver)
		{
			Destroy (this);
		}
	}
  
	public override void PassTile ()
	{
		base.PassTile ();

		if (mInfoController.GetStringData(mEventKey) != "Y")
		{
			mInfoController.SetStringData(mEventKey,"Y");

			mPlayController.SendCellphoneMessage ("sys_name_10", mMessage);
		}
		else
		{
			// A pass after the event is marked done only removes the component.
			Destroy (this);
		}
    }
}
