/*
 * Hides the collected item at start once its event key holds "Y". On clearing, it shows a popup
 * whose reply makes the linked monster clap.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class csEventController_1_20_Item : csHaveItemEvent
{
	public csEventController_1_20_Monster mMonster;

	public csEventController_1_20_Item()
	{

	}

	public override void CustomStart()
	{
		if( mInfoController.GetStringData( mEventKey ) == "Y" )
		{
			mItemObject.SetActive( false );
			mTileInfo.mEnableMove = true;
		}
	}

	public override void EventClear()
	{
		mItemObject.SetActive( false );
		mTileInfo.mEnableMove = true;

		mPlayController.ShowMessagePopup( LO.String("text_1_20_2"), this, "GetItem" );
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener( _tag, _info );

		// This is the tag passed to the popup in EventClear, which sends its reply back here.
		if( _tag == "GetItem" )
		{
			mMonster.Clap();
		}
	}
}
