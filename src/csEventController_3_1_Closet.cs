/*
 * Acting on the closet plays a wardrobe sound and shows a message only while the open-closet
 * object is inactive.
 */
using UnityEngine;

public class csEventController_3_1_Closet : csTileEventBase
{
	public GameObject mCloseCloset;
	public GameObject mOpenCloset;

	public override void Action ()
	{
		base.Action ();

		if (mOpenCloset.active == false) {
			mPlayController.ShowMessagePopup( LO.String("text_3_1_3") );
			mPlayController.AudioPlay( "sound_3_03_Wardrobe2" );
		}
	}
}
