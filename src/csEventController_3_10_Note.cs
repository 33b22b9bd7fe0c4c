/*
 * On action, marks the note event done with a center message only when the secure camera-zoom flag
 * is "Y"; otherwise it shows a popup.
 */
using UnityEngine;

public class csEventController_3_10_Note : csTileEventBase
{
	public override void Action ()
	{
		base.Action ();

		if( csPlayerSecure.GetInstance().GetString( "App_sys_camera_zoom" ) == "Y" )
		{
			mPlayController.ShowCenterMessageSingle( LO.String("text_3_10_3") );
			mInfoController.SetStringData( mEventKey, "Y" );
		} else
		{
			mPlayController.ShowMessagePopup( LO.String("text_3_10_2") );
		}
	}
}
