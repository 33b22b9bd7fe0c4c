/*
 * Kept only while its activate key is "Y" and its event is unfinished. Passing the tile after the
 * 3-10 note event is done records this event and hides the keypad.
 */
using UnityEngine;

public class csEventController_3_10_PassTile : csTileEventBase
{
	public string mActivateKey = "";

	public override void CustomStart ()
	{
		base.CustomStart ();

		if( mIsEventOver )
		{
			Destroy( this );
			return;
		}

		if( mInfoController.GetStringData( mActivateKey ) != "Y" )
			Destroy( this );
	}

	public override void PassTile ()
	{
		base.PassTile ();

		if( mInfoController.GetStringData( mEventKey ) == "Y" )
		{
			Destroy( this );
			return;
		}

		if( mInfoController.GetStringData( "EVENT_Room_3_10_Note" ) == "Y" )
		{
			mInfoController.SetStringData( mEventKey, "Y" );

			mPlayController.HideKeyPad();

			Destroy( this );
		}
	}
}
