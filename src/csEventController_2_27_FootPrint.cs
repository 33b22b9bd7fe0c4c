/*
 * Adds a one-time scare to a footprint tile: the first pass shakes the screen, hides the keypad
 * and plays a slam, and the keypad returns half a second later.
 */
using UnityEngine;
using System.Xml.XPath;
using System.Collections.Generic;

public class csEventController_2_27_FootPrint : csEventController_2_24_PassTileFootPrint
{	
	public override void PassTile()
	{
		base.PassTile ();
		
		// 이벤트 처리
		if( mInfoController.GetStringData( "EVENT_Room_2_27_ShakeScreen" ) != "Y" )
		{
			// The flag is set before the effects run, so later passes skip the whole block.
			mInfoController.SetStringData( "EVENT_Room_2_27_ShakeScreen", "Y" );
			
			mPlayController.ShakeScreen( false );
			mPlayController.HideKeyPad();
			mPlayController.AudioPlay( "sound_3_77_slam" );
			
			// Listener receives "WaitOver" once this delay ends and shows the keypad again, so
			// input stays hidden for 0.5 seconds.
			Wait( 0.5f, "WaitOver" );
		}
	}
	
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener (_tag, _info);
		
		if( _tag == "WaitOver" )
		{
			mPlayController.ShowKeyPad();
		}
	}
}
