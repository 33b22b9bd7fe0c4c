/*
 * Passing this tile also stores "Y" for ALL_SOUND_OFF, then refreshes sound options.
 */
using UnityEngine;

public class csEventController_3_29_PassTileMessage : csPassTileMessage {

	public override void PassTile ()
	{
		base.PassTile ();
		
		//사운드 끄기 옵션 활성화
		mInfoController.SetStringData("ALL_SOUND_OFF", "Y");
		mPlayController.SoundOptionRefresh();
	}
}
